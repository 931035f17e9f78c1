/*
 * Keeps the state of a remote file explorer session (the parameters string, the session, the
 * current path, the selection and a copy buffer) and turns user actions into calls to abstract
 * members that a derived class implements for its store. Each action gets its input through
 * FileExplorerUI prompts, WinForms dialogs or a UIManager confirmation, calls the matching Do*
 * member, and then asks the explorer window to redraw through FileExplorerUI's refresh events.
 * Copy and cut only record the selection in CopiedFileInfos and IsSelectionCut. DoPasteSelection
 * reads them later, so a paste does nothing until SaveCopySelection has run. Paste and upload
 * target the single selected folder, otherwise CurrentPath.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Helpers
{
    /// <summary>
    /// The base of a file explorer over a remote store: the selection, copy/cut and paste, and
    /// the user operations (create, delete, rename, upload, download), each ending in the
    /// store-specific Do* members that the derived session writes.
    /// </summary>
    public abstract class BaseFileExplorerSession
    {
        #region Fields

        private string defaultRoot;

        #endregion

        #region Constructors

        protected BaseFileExplorerSession(string parameters, ISession2 session)
        {
            this.Parameters = parameters;
            this.SessionInfo = session;
            // Starts as an empty array, not null, because the three selection flags call Any on
            // it; CopiedFileInfos and CurrentPath begin null.
            this.SelectedFileInfos = new FileExplorerFileInfo[0];
        }

        #endregion

        #region Properties

        /// <summary>
        /// Filled by SaveCopySelection and set back to null after a cut is pasted; when it is null
        /// or empty, DoPasteSelection returns at once.
        /// </summary>
        public FileExplorerFileInfo[] CopiedFileInfos { get; protected set; }

        /// <summary>
        /// Parent for new folders and the fallback target for paste and upload; when it is null or
        /// empty, Combine yields the bare name.
        /// </summary>
        public string CurrentPath { get; set; }

        public virtual string DefaultRoot
        {
            get { return this.defaultRoot; }
            set { this.defaultRoot = value; }
        }

        /// <summary>
        /// Roots are excluded here and in FileIsSelected, so a selection made only of roots leaves
        /// both false and only RootIsSelected true.
        /// </summary>
        public bool DirectoryIsSelected
        {
            get { return this.SelectedFileInfos.Any(info => info.IsDirectory && !info.IsRoot); }
        }

        public bool FileIsSelected
        {
            get { return this.SelectedFileInfos.Any(info => !info.IsDirectory && !info.IsRoot); }
        }

        public virtual bool IsAvailable
        {
            get { return true; }
        }

        public bool IsSelectionCut { get; protected set; }

        public virtual bool IsUsingRoot
        {
            get { return false; }
        }

        public abstract Image LargeImage { get; }

        public string LastPasteSelection { get; set; }

        /// <summary>
        /// Starting folder of the save, open and folder dialogs; by default the current user's
        /// Documents folder.
        /// </summary>
        public virtual string LocalPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
        }

        public string Parameters { get; private set; }

        public bool ReadOnly { get; set; }

        public bool RootIsSelected
        {
            get { return this.SelectedFileInfos.Any(info => info.IsRoot); }
        }

        public FileExplorerFileInfo[] SelectedFileInfos { get; set; }

        public ISession2 SessionInfo { get; private set; }

        public virtual bool ShowDate
        {
            get { return true; }
        }

        public virtual bool ShowFilesInTreeView
        {
            get { return false; }
        }

        public virtual bool ShowLocalFiles
        {
            get { return false; }
        }

        public abstract Image SmallImage { get; }

        public abstract Image SmallImageRoot { get; }

        public abstract string SourceDisplayName { get; }

        public virtual bool UseXLargeImageForRoot
        {
            get { return false; }
        }

        public abstract Image XLargeImageRoot { get; }

        /// <summary>
        /// Combine trims only this string's first character from the end of a path, then appends
        /// the whole string.
        /// </summary>
        protected virtual string PathSeparator
        {
            get { return "/"; }
        }

        #endregion

        #region Methods

        public abstract FileExplorerFileInfo[] GetFileInfos(string path);

        public abstract FileExplorerFileInfo[] GetRootInfos();

        public abstract void PopulateContextMenu(ContextMenuStrip menu);

        public abstract void PopulateToolBar(ToolStrip toolbar);

        public abstract void PrepareToolBar(FileExplorerFileInfo[] selection, bool isTreeView);

        /// <summary>
        /// The drag data of the selected files, whose contents are fetched when dropped.
        /// </summary>
        public ExplorerDragDropDataObject CreateDragDropDataObject(FileExplorerFileInfo[] selection)
        {
            // Folders are left out, so a selection of folders only gives an empty item array; each
            // file is carried by its full path.
            var items = selection.Where(info => !info.IsDirectory).Select(info => new DragDropSelectedItem(info.FullPath)).ToArray();
            return this.CreateDragDropDataObject(items);
        }

        /// <summary>
        /// Joins with one separator: "/home/" and "a.txt" give "/home/a.txt"; "/home//" gives the
        /// same, since TrimEnd strips every trailing copy; "/" trims to empty and gives "/a.txt".
        /// </summary>
        protected string Combine(string path, string name)
        {
            if (string.IsNullOrEmpty(path))
            {
                return name;
            }
            return path.TrimEnd(this.PathSeparator[0]) + this.PathSeparator + name;
        }

        protected abstract ExplorerDragDropDataObject CreateDragDropDataObject(DragDropSelectedItem[] selection);

        /// <summary>
        /// Asks for a folder name and creates it under the current path.
        /// </summary>
        protected void CreateDirectory()
        {
            var name = FileExplorerUI.PromptForDirectoryName("New Folder");
            // Catches both a cancelled prompt, which returns null, and an all-blank name, which
            // the prompt trims to empty.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // Both views refresh only when DoCreateDirectory reports success.
            if (this.DoCreateDirectory(this.Combine(this.CurrentPath, name)))
            {
                FileExplorerUI.RefreshCurrent();
                FileExplorerUI.RefreshTreeView();
            }
        }

        protected abstract bool DoCreateDirectory(string fullPath);

        protected abstract bool DoDeleteDirectory(string fullPath);

        protected abstract bool DoDeleteFile(string fullPath);

        protected abstract void DoDeleteRoot(string rootName);

        /// <summary>
        /// Deletes the selection after the user confirms: roots, folders and files each by
        /// their own Do* member.
        /// </summary>
        protected void DoDeleteSelection(FileExplorerFileInfo[] selection)
        {
            // A null or empty selection returns before any dialog; otherwise the text counts the
            // items, for example Delete 3 item(s)?, and declining stops here.
            if (selection == null || selection.Length == 0 || !UIManager.ShowConfirmationMessage(string.Format("Delete {0} item(s)?", selection.Length)))
            {
                return;
            }

            // Results of the Do* calls are ignored, so one failed item does not stop the rest;
            // afterwards only the current list is refreshed.
            foreach (var info in selection)
            {
                // Roots are tested first, so a root goes to DoDeleteRoot under the name
                // GetRootName derives from its path, never to DoDeleteDirectory.
                if (info.IsRoot)
                {
                    this.DoDeleteRoot(this.GetRootName(info.FullPath));
                }
                else if (info.IsDirectory)
                {
                    this.DoDeleteDirectory(info.FullPath);
                }
                else
                {
                    this.DoDeleteFile(info.FullPath);
                }
            }
            FileExplorerUI.RefreshCurrent();
        }

        protected abstract bool DoDownload(string fullPath, string localFilename);

        protected abstract bool DoMoveCopy(string sourceFullPath, string newFullPath);

        /// <summary>
        /// Copies (or moves, after a cut) the copied items into the selected folder, else into
        /// the current path.
        /// </summary>
        protected void DoPasteSelection(FileExplorerFileInfo[] selection)
        {
            if (this.CopiedFileInfos == null || this.CopiedFileInfos.Length == 0)
            {
                return;
            }

            var destination = selection != null && selection.Length == 1 && selection[0].IsDirectory ? selection[0].FullPath : this.CurrentPath;
            // Each item keeps its own name under the target; the first false from DoMoveCopy skips
            // all remaining items.
            foreach (var info in this.CopiedFileInfos)
            {
                if (!this.DoMoveCopy(info.FullPath, this.Combine(destination, info.Name)))
                {
                    break;
                }
            }

            // After a cut the buffer is dropped, even when the loop stopped early, so a second
            // paste does nothing; after a copy it stays for further pastes.
            if (this.IsSelectionCut)
            {
                this.CopiedFileInfos = null;
                this.IsSelectionCut = false;
            }
            FileExplorerUI.RefreshCurrent();
            FileExplorerUI.RefreshTreeView();
        }

        protected abstract bool DoRename(string fullPath, string newFilename);

        protected abstract bool DoUpload(string uploadedFullPath, string destination, string uploadedFilename);

        /// <summary>
        /// Downloads the selected file: to a temporary file opened with its program when viewing,
        /// else to the file the user chooses.
        /// </summary>
        protected void DownloadSelection(FileExplorerFileInfo[] selection, bool view)
        {
            // Only the first file in the selection is downloaded; folders are skipped, and a
            // selection without a file returns at once.
            var info = selection != null ? selection.FirstOrDefault(i => !i.IsDirectory) : null;
            if (info == null)
            {
                return;
            }

            if (view)
            {
                // Built from the remote name passed through FileManager.ReplaceInvalidChars,
                // inside FileManager.TempDirectory; the file is opened only when the download
                // succeeds.
                var temp = Path.Combine(FileManager.TempDirectory, FileManager.ReplaceInvalidChars(info.Name));
                if (this.DoDownload(info.FullPath, temp))
                {
                    BusinessHelper.StartProcess(temp);
                }
                return;
            }

            using (var dialog = new SaveFileDialog { FileName = info.Name, InitialDirectory = this.LocalPath })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.DoDownload(info.FullPath, dialog.FileName);
                }
            }
        }

        protected abstract string GetRootName(string path);

        protected void RenameSelection(FileExplorerFileInfo[] selection)
        {
            if (selection == null || selection.Length != 1)
            {
                return;
            }
            var info = selection[0];
            var name = Microsoft.VisualBasic.Interaction.InputBox("Rename", "Rename", info.Name);
            // InputBox returns an empty string on cancel, so a cancel and an unchanged name both
            // end here without calling DoRename.
            if (string.IsNullOrEmpty(name) || name == info.Name)
            {
                return;
            }
            // DoRename receives the old full path and only the new name, not a new path.
            if (this.DoRename(info.FullPath, name))
            {
                FileExplorerUI.RefreshCurrent();
            }
        }

        protected void SaveCopySelection(FileExplorerFileInfo[] selection, bool isCut)
        {
            // Keeps the caller's array reference, not a copy; nothing changes on the remote side
            // until a paste.
            this.CopiedFileInfos = selection;
            this.IsSelectionCut = isCut;
        }

        protected abstract void SetControlStatesContextMenu(FileExplorerFileInfo[] selection, bool isTreeView);

        /// <summary>
        /// Uploads a chosen folder with its subfolders into the current path.
        /// </summary>
        protected void UploadFolderSelection(FileExplorerFileInfo[] selection)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = this.LocalPath })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The chosen folder itself is recreated under the target, so choosing C:\data with
                // target /srv gives /srv/data.
                this.UploadFolder(dialog.SelectedPath, this.GetDestination(selection));
            }
            FileExplorerUI.RefreshCurrent();
            FileExplorerUI.RefreshTreeView();
        }

        /// <summary>
        /// Uploads the chosen files into the selected folder, else into the current path.
        /// </summary>
        protected void UploadSelection(FileExplorerFileInfo[] selection)
        {
            using (var dialog = new OpenFileDialog { Multiselect = true, InitialDirectory = this.LocalPath })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                var destination = this.GetDestination(selection);
                // Each file keeps its local name; the first failed DoUpload skips the remaining
                // files, but the list is still refreshed.
                foreach (var fileName in dialog.FileNames)
                {
                    if (!this.DoUpload(fileName, destination, Path.GetFileName(fileName)))
                    {
                        break;
                    }
                }
            }
            FileExplorerUI.RefreshCurrent();
        }

        /// <summary>
        /// Only a selection of exactly one folder is used as the target; no selection, several
        /// items or a single file fall back to CurrentPath.
        /// </summary>
        private string GetDestination(FileExplorerFileInfo[] selection)
        {
            return selection != null && selection.Length == 1 && selection[0].IsDirectory ? selection[0].FullPath : this.CurrentPath;
        }

        /// <summary>
        /// Works depth first. With C:\a holding x and a subfolder b holding y, and target /r, it
        /// creates /r/a, uploads /r/a/x, creates /r/a/b and uploads /r/a/b/y. Results are not
        /// checked, so later items are still attempted after a failure.
        /// </summary>
        private void UploadFolder(string localFolder, string destination)
        {
            var remoteFolder = this.Combine(destination, Path.GetFileName(localFolder));
            this.DoCreateDirectory(remoteFolder);
            foreach (var fileName in Directory.GetFiles(localFolder))
            {
                this.DoUpload(fileName, remoteFolder, Path.GetFileName(fileName));
            }
            foreach (var folder in Directory.GetDirectories(localFolder))
            {
                this.UploadFolder(folder, remoteFolder);
            }
        }

        #endregion
    }
}
