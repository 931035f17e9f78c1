/*
 * Presents an Azure blob storage account as a file explorer session, with containers as roots and
 * "/"-separated blob names as folders and files. The constructor parses the XML parameters into
 * Configuration and then builds AccountInfo, which every storage call takes. Listing enters
 * through GetFileInfos(path): it splits the path into container and inner path, then goes either
 * to GetRootInfos or to the private listing overload. The base class drives the Do* overrides with
 * full paths, and each override splits them again with GetContainerName and GetPathOnly before
 * calling AzureStorageManager. Menu items are wired once in InitializeMenus and shown or hidden
 * per selection in SetControlStatesContextMenu, and ReadOnly gates every write action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Properties;
using Microsoft.WindowsAzure.StorageClient;
using System.Drawing;
using System.IO;

namespace RemoteDesktopManager.AddOn.AzureStorageExplorerAddOn
{
	public class AzureStorageSessionFileExplorer : BaseFileExplorerSession
	{
		/// <summary>
		/// Toolbar button for creating a container; PopulateToolBar adds it only when the session
		/// is not tied to one container and is writable.
		/// </summary>
		readonly ToolStripButton butNewContainer = new ToolStripButton();
		/// <summary>
		/// The menu items below are created once per session and reused, so PopulateContextMenu
		/// adds the same instances each time it runs.
		/// </summary>
		readonly ToolStripMenuItem mnuCopy = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuCut = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuDelete = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuDownload = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuNewFolder = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuPaste = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuProperties = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuRename = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuUploadFile = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuUploadFolder = new ToolStripMenuItem();
		readonly ToolStripMenuItem mnuView = new ToolStripMenuItem();
		readonly ToolStripSeparator stripSeparator2 = new ToolStripSeparator();
		readonly ToolStripSeparator stripSeparator3 = new ToolStripSeparator();
		readonly ToolStripSeparator sepView = new ToolStripSeparator();
		/// <summary>
		/// Starts true and becomes false only when GetRootInfos fails to list containers; nothing
		/// in this class sets it back.
		/// </summary>
		private bool isAvailable = true;

		public AzureStorageSessionFileExplorer(string parameters, ISession2 session)
			: base(parameters, session)
		{
			// Configuration has to be set first, because the menus, AccountInfo and most property
			// getters read from it.
			Configuration = AzureStorageExplorerConfiguration.FromXml(parameters);

			this.InitializeMenus();

			// Every AzureStorageManager call in this class takes this AccountInfo, so it must
			// exist before any listing or file operation runs.
			AccountInfo = new AzureStorageManager.AccountInfo(Configuration.AccountName, Configuration.AccountSharedKey, Configuration.UseSSL, Configuration.UseDevelopmentStorage);					
		}

		public AzureStorageManager.AccountInfo AccountInfo { get; set; }

		/// <summary>
		/// An empty configured container means every container in the account is listed; otherwise
		/// listings are limited to that one container.
		/// </summary>
		public override string DefaultRoot
		{
			get
			{
				return Configuration.Container;
			}
			set
			{
				base.DefaultRoot = value;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return this.isAvailable;
			}
		}

		public override bool IsUsingRoot
		{
			get
			{
				return true;
			}
		}

		public override Image LargeImage
		{
			get
			{
				return Resources.AzureBlobLarge;	
			}
		}

		public override string LocalPath
		{
			get
			{
				return Configuration.LocalPath;
			}
		}

		public override bool ShowDate
		{
			get
			{
				return true;
			}
		}

		public override bool ShowFilesInTreeView
		{
			get
			{
				return Configuration.ShowFilesInTreeView;
			}
		}

		public override bool ShowLocalFiles
		{
			get
			{
				return Configuration.ShowLocalFiles;
			}
		}

		public override Image SmallImage
		{
			get
			{
				return Resources.AzureBlobSmall;
			}
		}

		public override Image SmallImageRoot
		{
			get
			{
				return Resources.AzureContainerSmall;
			}
		}

		public override string SourceDisplayName
		{
			get
			{
				return Configuration.AccountName;
			}
		}

		public override bool UseXLargeImageForRoot
		{
			get
			{
				return Configuration.UseXLargeImageForRoot;
			}
		}

		public override Image XLargeImageRoot
		{
			get
			{
				return Resources.AzureContainer48x48;
			}
		}

		protected AzureStorageExplorerConfiguration Configuration { get; set; }

		/// <summary>
		/// Used by Combine when building upload names, and appended by CreateNewContainer so a new
		/// container name ends with a separator.
		/// </summary>
		protected override string PathSeparator
		{
			get
			{
				return "/";
			}
		}

		/// <summary>
		/// Public entry point for the tree and list views: a null path yields null, and a path
		/// whose container part is empty yields the container list.
		/// </summary>
		public override FileExplorerFileInfo[] GetFileInfos(string path)
		{
			if (path == null)
			{
				//No files will be added in the treeview	
				return null;
			}

			string containerName = AzureStorageManager.GetContainerName(path);

			// Strips the container name off the path so the private overload receives only the
			// prefix inside that container.
			string currentPath = AzureStorageManager.SubstractPath(containerName, path);

			if (string.IsNullOrEmpty(containerName))
			{
				//The filter is root
				return GetRootInfos();
			}

			return GetFileInfos(containerName, currentPath);
		}

		/// <summary>
		/// Lists the account's containers as root entries and keeps the CloudBlobContainer in Tag,
		/// which ShowProperties later relies on.
		/// </summary>
		public override FileExplorerFileInfo[] GetRootInfos()
		{
			try
			{
				//Get the containers in this Azure storage account
				List<FileExplorerFileInfo> files = new List<FileExplorerFileInfo>();
				List<CloudBlobContainer> containers = AzureStorageManager.ListContainer(this.AccountInfo);
				foreach (CloudBlobContainer container in containers)
				{
					FileExplorerFileInfo file = new FileExplorerFileInfo();

					// With development storage, the account segment is taken once from the first
					// container URI and kept in AzureStorageManager.LocalAccount for later calls.
					if (AccountInfo.UseDevelopmentStorage && string.IsNullOrEmpty(AzureStorageManager.LocalAccount))
					{						
						AzureStorageManager.LocalAccount = GetLocalAccountFromUri(container.Uri.AbsoluteUri);
					}

					// When a default root is configured, only the container with that exact name
					// is returned.
					if (string.IsNullOrEmpty(this.DefaultRoot) || this.DefaultRoot == container.Name)
					{																	
						file.IsDirectory = true;						
						file.IsRoot = true;
						file.Name = container.Name;
						file.FullPath = container.Name;
						file.Tag = container;
						try
						{
							// The timestamp is read separately so that a failing attribute read
							// drops only the date, not the whole container entry.
							file.LastModified = container.Attributes.Properties.LastModifiedUtc.ToLocalTime();
						}
						catch (Exception)
						{
							//shouldn't happen but can crash development fabric
						}							

						files.Add(file);
					}
				}

				return files.ToArray();
			}            
			catch (Exception ex)
			{
				// Any failure shows an error, marks the session unavailable and returns null, so
				// callers must handle a null array.
				AddOnServices.ShowErrorMessage(MsgResources.ErrorWhileLoadingTheContainerList);
				this.isAvailable = false;
				AddOnServices.LogSilentError(ex);
				return null;
			}
		}

		/// <summary>
		/// A read-only session gets only View and Download; every editing item is added only when
		/// writable.
		/// </summary>
		public override void PopulateContextMenu(ContextMenuStrip menu)
		{
			if (menu == null)
				return;
            
			menu.Items.Add(this.mnuView);
			menu.Items.Add(this.mnuDownload);

			if (!this.ReadOnly)
			{    
				menu.Items.Add(this.mnuProperties);
				menu.Items.Add(sepView);
				menu.Items.Add(this.mnuCopy);
				menu.Items.Add(this.mnuCut);
				menu.Items.Add(this.mnuPaste);
				menu.Items.Add(this.stripSeparator2);
				menu.Items.Add(this.mnuUploadFile);
				menu.Items.Add(this.mnuUploadFolder);
				menu.Items.Add(this.mnuRename);
				menu.Items.Add(this.mnuDelete);

				menu.Items.Add(this.stripSeparator3);
				menu.Items.Add(this.mnuNewFolder);
			}
		}

		public override void PopulateToolBar(ToolStrip toolbar)
		{
			if (toolbar == null)
				return;

			if (string.IsNullOrEmpty(this.DefaultRoot) && !this.ReadOnly)
			{
				toolbar.Items.Add(this.butNewContainer);
			}
		}

		public override void PrepareToolBar(FileExplorerFileInfo[] selection, bool isTreeView)
		{
						
		}

		protected override ExplorerDragDropDataObject CreateDragDropDataObject(DragDropSelectedItem[] selection)
		{
			return new AzureExplorerDragDropDataObject(selection, this);
		}

		/// <summary>
		/// The full path is split into container and inner path; an empty inner path means a
		/// container is being created, and CurrentPath moves to it first.
		/// </summary>
		protected override bool DoCreateDirectory(string fullPath)
		{										
			string containerName = AzureStorageManager.GetContainerName(fullPath);
			string path = AzureStorageManager.GetPathOnly(fullPath);

			if (string.IsNullOrEmpty(path))
			{
				//We're creating a new container so select it
				this.CurrentPath = fullPath;
			}

			return AzureStorageManager.CreateDirectory(this.AccountInfo, containerName, path);
		}

		/// <summary>
		/// Exceptions from the storage call are logged at debug level and reported as false instead
		/// of being thrown.
		/// </summary>
		protected override bool DoDeleteDirectory(string fullPath)
		{
			if (string.IsNullOrEmpty(fullPath))
				return false;

			using (new WaitCursor())
			{
				try
				{
					string containerName = AzureStorageManager.GetContainerName(fullPath);
					string path = AzureStorageManager.GetPathOnly(fullPath);
					
					return AzureStorageManager.DeleteDirectory(this.AccountInfo, containerName, path);
				}
				catch (Exception ex)
				{
					AddOnServices.LogDebugError(ex);
					return false;
				}
			}
		}

		protected override bool DoDeleteFile(string fullPath)
		{
			if (string.IsNullOrEmpty(fullPath))
				return false;

			using (new WaitCursor())
			{
				try
				{
					string containerName = AzureStorageManager.GetContainerName(fullPath);
					string path = AzureStorageManager.GetPathOnly(fullPath);
					
					return AzureStorageManager.DeleteFile(this.AccountInfo, containerName, path);
				}
				catch (Exception ex)
				{
					AddOnServices.LogDebugError(ex);
					return false;
				}
			}
		}

		/// <summary>
		/// Unlike the other deletes, this has no try/catch, so storage errors reach the caller.
		/// </summary>
		protected override void DoDeleteRoot(string rootName)
		{
			AzureStorageManager.DeleteContainer(this.AccountInfo, rootName);
		}

		/// <summary>
		/// Also has no try/catch; a failed download either throws or returns the manager's false.
		/// </summary>
		protected override bool DoDownload(string fullPath, string localFilename)
		{
			string containerName = AzureStorageManager.GetContainerName(fullPath);
			string path = AzureStorageManager.GetPathOnly(fullPath);
			
			return AzureStorageManager.Download(this.AccountInfo, containerName, path, localFilename);
		}

		/// <summary>
		/// Copies or moves a file or folder by listing everything under the source and copying each
		/// item on its own; listing with showDefaultRoot true also takes in the $$DIR$$ blobs that
		/// normal listings hide.
		/// </summary>
		protected override bool DoMoveCopy(string sourceFullPath, string newFullPath)
		{
			if (sourceFullPath == null)
				return false;

			if (newFullPath == null)
				return false;

			using (new WaitCursor())
			{
				//get the container name and the full path
				string containerName = AzureStorageManager.GetContainerName(sourceFullPath);

                //Get Path Prefix
                string path = AzureStorageManager.GetPathOnly(sourceFullPath);

                //Recursivity
                try
				{
					// Example: source "x/docs" and destination "y/new"; a listed "x/docs/a.txt"
					// has "x/docs" removed, leaving "/a.txt", and is copied to "y/new/a.txt".
					FileExplorerFileInfo[] infos = this.GetFileInfos(containerName, path, true);

					foreach (FileExplorerFileInfo info in infos)
					{
						//The path to copy
						string subFullPath = info.FullPath;

						//This file: Test/CT/File1.jpg
                        //Filter: Test/CT/File
						if (subFullPath.StartsWith(sourceFullPath))
						{
							//The directory has been copied, reset the offset
							if (subFullPath != sourceFullPath)
							{
								//Remove all the Filter: Test/CT/
								subFullPath = subFullPath.Remove(0, sourceFullPath.Length);
							}
							else
							{
								//Find the name
								subFullPath = "";
								// An item equal to the source is the selection itself; if the
								// destination ends with "/", GetFileName gives empty, so the
								// item's own name is appended, e.g. "x/a.txt" pasted to "y/"
								// becomes "y/a.txt".
								if (string.IsNullOrEmpty(GetFileName(newFullPath)))
								{
									//We're going to paste in root, keep the folder name
                                    subFullPath = GetFileName(info.FullPath);
								}
							}
							string currentDestination = newFullPath + subFullPath;

							if (info.IsDirectory)
							{
								if (!this.CopyDirectory(info.FullPath, currentDestination))
									return false;
							}
							else
							{
								if (!this.CopyFile(info.FullPath, currentDestination))
									return false;
							}

							//Delete after copy
							if (base.IsSelectionCut)
							{
								// For a cut, each item is deleted right after its copy; the first
								// failing copy or delete returns false, and items already handled
								// stay moved.
								if (info.IsDirectory)
								{
									if (!this.DoDeleteDirectory(info.FullPath))
										return false;
								}
								else
								{
									if (!this.DoDeleteFile(info.FullPath))
										return false;
								}
							}
						}
					}

					return true;
				}
				catch (Exception ex)
				{
					AddOnServices.LogDebugError(ex);					
					return false;
				}
			}
		}

		/// <summary>
		/// Only the old path supplies a container name, so the rename happens inside the source
		/// container; only the path part of newFilename is used.
		/// </summary>
		protected override bool DoRename(string fullPath, string newFilename)
		{
			if (string.IsNullOrEmpty(fullPath) || string.IsNullOrEmpty(newFilename))
				return false;

			using (new WaitCursor())
			{
				try
				{
					// Get the container name on the old and new files
					string oldContainerName = AzureStorageManager.GetContainerName(fullPath);
					string oldPath = AzureStorageManager.GetPathOnly(fullPath);
					string newPath = AzureStorageManager.GetPathOnly(newFilename);

					// Rename the file
					return AzureStorageManager.Rename(this.AccountInfo, oldContainerName, oldPath, newPath);
				}
				catch (Exception ex)
				{
                    AddOnServices.LogSilentError(ex);
					return false;
				}
			}
		}

		/// <summary>
		/// Uploads one local file: the local file must exist, and the blob name is the
		/// destination's inner path joined with the file name through Combine.
		/// </summary>
		protected override bool DoUpload(string uploadedFullPath, string destination, string uploadedFilename)
		{
			if (string.IsNullOrEmpty(uploadedFullPath))
				return false;

			// An empty destination passes this check; only null is rejected.
			if (destination == null)
				return false;

			if (string.IsNullOrEmpty(uploadedFilename))
				return false;

			if (!File.Exists(uploadedFullPath))
				return false;

			// Get the container name
			string containerName = AzureStorageManager.GetContainerName(destination);
			string path = AzureStorageManager.GetPathOnly(destination);

			// Combine the path
			string fullName = this.Combine(path, uploadedFilename);
			try
			{
				// Upload the file
				return AzureStorageManager.Upload(this.AccountInfo, containerName, uploadedFullPath, fullName);
			}
			catch (Exception ex)
			{
                AddOnServices.LogSilentError(ex);
				return false;
			}
		}

		protected override string GetRootName(string path)
		{
			return AzureStorageManager.GetContainerName(path);
		}

		/// <summary>
		/// Recomputed for each selection: View and Download show in the tree only when files appear
		/// there, and Upload shows only in the list view.
		/// </summary>
		protected override void SetControlStatesContextMenu(FileExplorerFileInfo[] selection, bool isTreeView)
		{						
			mnuView.Visible = !isTreeView || this.ShowFilesInTreeView;
			mnuDownload.Visible = !isTreeView || this.ShowFilesInTreeView;
			this.sepView.Visible = !ReadOnly && (!isTreeView || this.ShowFilesInTreeView);
			mnuUploadFile.Visible = !ReadOnly && !isTreeView;
			mnuUploadFolder.Visible = !ReadOnly && !isTreeView;			
			mnuCopy.Enabled = !ReadOnly && !RootIsSelected && (FileIsSelected || DirectoryIsSelected);
			mnuCut.Enabled = !ReadOnly && !RootIsSelected && (FileIsSelected || DirectoryIsSelected);
			mnuNewFolder.Enabled = !ReadOnly && !string.IsNullOrEmpty(CurrentPath) && CurrentPath != "/";

			// Paste shows only for a writable session with at most one item selected and something
			// already copied or cut; its text becomes the confirmation message, and that text is
			// also kept in LastPasteSelection.
			if (!ReadOnly && selection.Length <= 1 && CopiedFileInfos != null && CopiedFileInfos.Length > 0)
			{
				mnuPaste.Visible = true;

				LastPasteSelection = FileExplorerUI.PreparePasteConfirmationMessage(CopiedFileInfos, IsSelectionCut);
				mnuPaste.Text = LastPasteSelection;
			}
			else
			{
				mnuPaste.Visible = false;
			}

			// Properties is offered only for a selected container, matching ShowProperties, which
			// acts only on a root entry.
			mnuProperties.Visible = !ReadOnly && RootIsSelected && CurrentPath != "/";
			mnuDelete.Enabled = !ReadOnly && CurrentPath != "/";
			mnuRename.Enabled = !ReadOnly && selection.Length == 1 && !RootIsSelected;
			mnuDownload.Enabled = !ReadOnly && selection.Length == 1 && FileIsSelected;
			mnuView.Enabled = selection.Length == 1 && FileIsSelected;

			butNewContainer.Visible = !ReadOnly;
		}

		/// <summary>
		/// Returns the part after the last "/": "a/b/c.txt" gives "c.txt", a path ending in "/"
		/// gives empty, and null or empty gives empty.
		/// </summary>
		private static string GetFileName(string path)
		{
			if (string.IsNullOrEmpty(path))
				return path = string.Empty;

			if (path.EndsWith("/"))
				return string.Empty;

			while (path.Contains("/"))
			{
				path = path.Remove(0, path.IndexOf("/") + 1);
			}

			return path;
		}

		/// <summary>
		/// Both paths are split into container and inner path, so a copy may cross containers.
		/// </summary>
		private bool CopyDirectory(string sourceFullPath, string destinationFullPath)
		{
			string sourceContainerName = AzureStorageManager.GetContainerName(sourceFullPath);
			string path = AzureStorageManager.GetPathOnly(sourceFullPath);

			string destinationContainerName = AzureStorageManager.GetContainerName(destinationFullPath);
			string destinationPath = AzureStorageManager.GetPathOnly(destinationFullPath);

			return AzureStorageManager.CopyDirectory(this.AccountInfo, sourceContainerName, path, destinationContainerName, destinationPath);
		}

		private bool CopyFile(string sourceFullPath, string destinationFullPath)
		{
			string sourceContainerName = AzureStorageManager.GetContainerName(sourceFullPath);
			string path = AzureStorageManager.GetPathOnly(sourceFullPath);

			string destinationContainerName = AzureStorageManager.GetContainerName(destinationFullPath);
			string destinationPath = AzureStorageManager.GetPathOnly(destinationFullPath);

			return AzureStorageManager.Copy(this.AccountInfo, sourceContainerName, path, destinationContainerName, destinationPath);
		}

		/// <summary>
		/// Keeps prompting until the name passes validation or the prompt returns empty, which
		/// cancels without creating anything.
		/// </summary>
		private void CreateNewContainer()
		{						
			bool valid = false;
			string containerName = string.Empty;

			while (!valid)
			{
				containerName = FileExplorerUI.PromptForDirectoryName(AddOnServices.GetResourceString("ContainerCreation"));

				if (string.IsNullOrEmpty(containerName))
					return;

				valid = this.IsContainerNameValid(containerName);
			}
			
			// The trailing "/" makes DoCreateDirectory take the container branch; on success both
			// the current view and the tree are refreshed.
			if (!containerName.EndsWith(this.PathSeparator))
				containerName += this.PathSeparator;

			if (DoCreateDirectory(containerName))
			{
				FileExplorerUI.RefreshCurrent();
				FileExplorerUI.RefreshTreeView(PathSeparator, false);
			}
		}

		/// <summary>
		/// Normal listing passes showDefaultRoot false, so blobs ending in $$DIR$$ stay hidden from
		/// the user.
		/// </summary>
		private FileExplorerFileInfo[] GetFileInfos(string containerName, string fullPath)
		{
			return this.GetFileInfos(containerName, fullPath, false);			
		}

		/// <summary>
		/// Returns null on null arguments, for a container other than the configured default root,
		/// or when listing throws, so callers must handle null.
		/// </summary>
		private FileExplorerFileInfo[] GetFileInfos(string containerName, string fullPath, bool showDefaultRoot)
		{
			if (containerName == null || fullPath == null)
				return null;

			if (!string.IsNullOrEmpty(this.DefaultRoot) && this.DefaultRoot != containerName)
				return null;

			try
			{
				List<FileExplorerFileInfo> files = new List<FileExplorerFileInfo>();
				List<IListBlobItem> blobs = AzureStorageManager.ListAll(this.AccountInfo, containerName, fullPath);

				foreach (IListBlobItem blob in blobs)
				{
					// CloudBlockBlob is checked before CloudBlob because it is a subtype, so block
					// blobs take the first branch and other blob kinds take the second.
					CloudBlockBlob blobItem = blob as CloudBlockBlob;
					CloudBlobDirectory container = blob as CloudBlobDirectory;
					CloudBlob cloudBlob = blob as CloudBlob;

					FileExplorerFileInfo fileInfo = null;					

					if (blobItem != null)						
					{
						//Hack $$DIR$$
						if (blobItem.Uri.LocalPath.EndsWith("$$DIR$$") && !showDefaultRoot)
						{
							continue;
						}

						//This is a file
						fileInfo = new FileExplorerFileInfo();

						fileInfo.IsDirectory = false;
						// The display name is the blob path with the container and then the
						// listing prefix stripped, leaving the part below the current folder.
						string currentName = AzureStorageManager.SubstractPath(containerName, blobItem.Uri.LocalPath);
						currentName = AzureStorageManager.SubstractPath(fullPath, currentName);
						fileInfo.Name = currentName;
						fileInfo.FullPath = blobItem.Uri.LocalPath;
						fileInfo.LastModified = blobItem.Properties.LastModifiedUtc.ToLocalTime();
						fileInfo.Size = blobItem.Properties.Length;
						fileInfo.Tag = blobItem;
					}
					else if (cloudBlob != null)
					{
						//Other cloudblob object other then BlockBlob
						fileInfo = new FileExplorerFileInfo();

						fileInfo.IsDirectory = false;
						fileInfo.Name = Path.GetFileName(cloudBlob.Uri.LocalPath);
						fileInfo.FullPath = cloudBlob.Uri.LocalPath;
						fileInfo.LastModified = cloudBlob.Properties.LastModifiedUtc.ToLocalTime();
						fileInfo.Size = cloudBlob.Properties.Length;
						fileInfo.Tag = cloudBlob;
					}
					else if (container != null)						
					{
						//This is a directory
						fileInfo = new FileExplorerFileInfo();

						fileInfo.IsDirectory = true;
						string currentName = AzureStorageManager.SubstractPath(containerName, container.Uri.LocalPath);
						currentName = AzureStorageManager.SubstractPath(fullPath, currentName);
						fileInfo.Name = currentName;						
						fileInfo.FullPath = container.Uri.LocalPath;
						fileInfo.LastModified = null;
						// Folders have no size or date; -1 and null mark this for the views.
						fileInfo.Size = -1;
						fileInfo.Tag = container;
					}

					// Entries whose name ends up empty, such as the listing prefix itself, are
					// dropped.
					if (fileInfo != null && !string.IsNullOrEmpty(fileInfo.Name))
					{
						files.Add(fileInfo);
					}
				}

				return files.ToArray();
			}
			catch (Exception ex)
			{
                AddOnServices.LogSilentError(ex);
				return null;
			}
		}

		private string GetLocalAccountFromUri(string uri)
		{
			if (string.IsNullOrEmpty(uri))
				return string.Empty;

			if (!uri.Contains("//"))
				return string.Empty;

			int startSlashslash = uri.IndexOf("//");

			if (startSlashslash < 0)
				return string.Empty;

			uri = uri.Remove(0, startSlashslash + 2);

			//Remove the IP of the account
			startSlashslash = uri.IndexOf("/");

			if (startSlashslash < 0)
				return string.Empty;

			//Skip this particular /
			uri = uri.Remove(0, startSlashslash + 1);

			//Get the second for container
			startSlashslash = uri.IndexOf("/");

			if (startSlashslash < 0)
				return string.Empty;

			uri = uri.Remove(startSlashslash);

			return uri;
		}

		/// <summary>
		/// Binds each menu item's text, image and click handler once; visibility and enabled state
		/// are set later in SetControlStatesContextMenu.
		/// </summary>
		private void InitializeMenus()
		{
			this.mnuView.Name = "mnuView";
			this.mnuView.Text = UIResources.mnuView;
			this.mnuView.Click += new EventHandler(this.MnuView_Click);
			this.mnuView.Image = AddOnServices.GetResourceImage("ViewSmall");

			this.mnuDownload.Name = "mnuDownload";
			this.mnuDownload.Text = UIResources.mnuDownload;
			this.mnuDownload.Click += new EventHandler(this.MnuDownload_Click);

			this.mnuCopy.Name = "mnuCopy";
			this.mnuCopy.Text = UIResources.mnuCopy;
			this.mnuCopy.Click += new EventHandler(this.MnuCopy_Click);
			this.mnuCopy.Image = AddOnServices.GetResourceImage("CopySmall");

			this.mnuCut.Name = "mnuCut";
			this.mnuCut.Text = UIResources.mnuCut;
			this.mnuCut.Click += new EventHandler(this.MnuCut_Click);
			this.mnuCut.Image = AddOnServices.GetResourceImage("CutSmall");

			this.mnuPaste.Name = "mnuPaste";
			this.mnuPaste.Text = UIResources.mnuPaste;
			this.mnuPaste.Click += new EventHandler(this.MnuPaste_Click);
			this.mnuPaste.Image = AddOnServices.GetResourceImage("PasteSmall");

			this.mnuProperties.Name = "mnuProperties";
			this.mnuProperties.Text = UIResources.mnuProperties;
			this.mnuProperties.Click += new EventHandler(this.MnuProperties_Click);
			
			this.mnuUploadFile.Name = "mnuUploadFile";
			this.mnuUploadFile.Text = UIResources.mnuUploadFile;			
			this.mnuUploadFile.Click += new EventHandler(this.MnuUpload_Click);

			this.mnuUploadFolder.Name = "mnuUploadFolder";
			this.mnuUploadFolder.Text = UIResources.mnuUploadFolder;			
			this.mnuUploadFolder.Click += new EventHandler(this.MnuUploadFolder_Click);

			this.mnuRename.Name = "mnuRename";
			this.mnuRename.Text = UIResources.mnuRename;
			this.mnuRename.Click += new EventHandler(this.MnuRename_Click);
			this.mnuRename.Image = AddOnServices.GetResourceImage("RenameSmall");

			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.Text = UIResources.mnuDelete;
			this.mnuDelete.Click += new EventHandler(this.MnuDelete_Click);
			this.mnuDelete.Image = AddOnServices.GetResourceImage("DeleteSmall");

			this.mnuNewFolder.Name = "mnuNewFolder";
			this.mnuNewFolder.Text = UIResources.mnuNewFolder;
			this.mnuNewFolder.Click += new EventHandler(this.MnuNewFolder_Click);

			//Toolbar
			this.butNewContainer.Name = "ButDelete";
			this.butNewContainer.Image = AddOnServices.GetResourceImage("NewFolderSmall");
			this.butNewContainer.Click += this.MnuNewContainerClick;
			this.butNewContainer.ImageScaling = ToolStripItemImageScaling.None;
			this.butNewContainer.ToolTipText = UIResources.mnuNewContainer;
		}

		/// <summary>
		/// Shows a message and returns false on the first failed rule: "ab" is too short, "Box1"
		/// has an uppercase letter, "box-" ends with a dash, and "my-box" passes.
		/// </summary>
		private bool IsContainerNameValid(string containerName)
		{
			if (string.IsNullOrEmpty(containerName))
				return true;

			if (containerName.Length < 3 || containerName.Length > 63)
			{
				AddOnServices.ShowErrorMessage(MsgResources.ContainerNameMustBeBetween3And63CharactersLong);
				return false;
			}

			foreach (char c in containerName)
			{
				//Only lowercase letter, numbers and dash
				if (!(c >= 'a' && c <= 'z') &&
					!(c >= '0' && c <= '9') &&
					!(c == '-'))
				{
					AddOnServices.ShowErrorMessage(MsgResources.ContainerNameMustContainOnlyLowercaseLettersNumbersAndDashes);
					return false;
				}
			}

			if (containerName.EndsWith("-"))
			{
				AddOnServices.ShowErrorMessage(MsgResources.ContainerNameMustNotWndWithADash);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each editing handler checks ReadOnly again rather than relying only on how the menu was
		/// built; View and Download have no such check.
		/// </summary>
		private void MnuCopy_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;

			this.SaveCopySelection(this.SelectedFileInfos, false);
		}

		private void MnuCut_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			this.SaveCopySelection(this.SelectedFileInfos, true);
		}

		private void MnuDelete_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			// The tree view is refreshed after deleting so removed folders disappear from it.
			this.DoDeleteSelection(this.SelectedFileInfos);
			FileExplorerUI.RefreshTreeView();
		}

		/// <summary>
		/// The false flag makes this a plain download, while the View handler passes true for the
		/// same selection.
		/// </summary>
		private void MnuDownload_Click(object sender, EventArgs e)
		{			
			this.DownloadSelection(this.SelectedFileInfos, false);
		}

		private void MnuNewContainerClick(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			this.CreateNewContainer();
		}

		private void MnuNewFolder_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			this.CreateDirectory();
		}

		private void MnuPaste_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			this.DoPasteSelection(this.SelectedFileInfos);
		}

		private void MnuProperties_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			this.ShowProperties(this.SelectedFileInfos);
		}

		private void MnuRename_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			this.RenameSelection(this.SelectedFileInfos);
		}

		private void MnuUploadFolder_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			this.UploadFolderSelection(this.SelectedFileInfos);
		}

		private void MnuUpload_Click(object sender, EventArgs e)
		{
			if (ReadOnly)
				return;
			
			this.UploadSelection(this.SelectedFileInfos);
		}

		private void MnuView_Click(object sender, EventArgs e)
		{			
			this.DownloadSelection(this.SelectedFileInfos, true);
		}

		/// <summary>
		/// Acts only on exactly one selected root whose Tag holds the CloudBlobContainer set by
		/// GetRootInfos; anything else returns silently.
		/// </summary>
		private void ShowProperties(FileExplorerFileInfo[] selectedFileInfos)
		{
			if (selectedFileInfos == null || selectedFileInfos.Length != 1)
				return;

			FileExplorerFileInfo info = selectedFileInfos[0];

			if (!info.IsRoot)
				return;

			CloudBlobContainer container = info.Tag as CloudBlobContainer;
			if (container == null)
			{
				return;					
			}

			using (FrmAzureContainerProperties frm = new FrmAzureContainerProperties(container))
			{
				if (frm.ShowDialog() != DialogResult.OK)
					return;

				// Container permissions are written only when the dialog closes with OK; Cancel
				// leaves the container unchanged.
				container.SetPermissions(new BlobContainerPermissions()
				{
					PublicAccess = frm.SelectedBlobContainerPublicAccessType
				});
			}
		}

			
		/// <summary>
		/// Drag-and-drop data object that keeps the owning session so that dragged blobs are read
		/// with that session's AccountInfo.
		/// </summary>
		public class AzureExplorerDragDropDataObject : ExplorerDragDropDataObject
		{
			protected AzureStorageSessionFileExplorer Session { get; set; }

			public AzureExplorerDragDropDataObject(DragDropSelectedItem[] selectedItems, AzureStorageSessionFileExplorer session)
				: base(selectedItems)
			{
				this.Session = session;
			}
					
			/// <summary>
			/// The dragged web path is split into container and inner path, and the blob's content
			/// is returned as a stream.
			/// </summary>
			protected override Stream DoDownload(string webPath)
			{
				string containerName = AzureStorageManager.GetContainerName(webPath);
				string path = AzureStorageManager.GetPathOnly(webPath);
				
				return AzureStorageManager.DownloadToStream(Session.AccountInfo, containerName, path);
			}
		}


	}
}
