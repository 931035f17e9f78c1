/*
 * Shared view for embedded file-transfer sessions: a remote folder list above a log box, with Up
 * and Refresh buttons and the current path on a toolbar. Derived sessions supply FillList, which
 * reports entries through AddItem, and CreateDragData for drags. The base keeps a stack of visited
 * folders, and the folder shown is always the top of that stack. Setup takes the entry's FTP
 * settings and fails without them, after which the derived Connect calls OpenStartFolder.
 * Double-clicking a folder pushes it and Up pops it. Every reload lists the top folder, and
 * listing errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business.Ftp;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using global::RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Common part of the embedded file-transfer sessions (FTP, SFTP): the remote folder listing,
    /// folder navigation, the session log, and dragging files out, which downloads them on drop.
    /// </summary>
    public abstract class FreEmbeddedRemoteFiles : FreEmbeddedView
    {
        #region Fields

        /// <summary>
        /// Bottom of the stack is the start folder and top is the folder shown. Up never pops the
        /// last one, so once started the stack always holds at least one entry.
        /// </summary>
        private readonly Stack<string> folders = new Stack<string>();

        private ToolStripButton butRefresh;
        private ToolStripButton butUp;
        private ColumnHeader colModified;
        private ColumnHeader colName;
        private ColumnHeader colSize;
        private ToolStripLabel lblPath;
        private ListView lvFiles;
        private SplitContainer splitContainer;
        private ToolStrip toolStrip;
        private EnhancedRichTextBox txtLog;

        #endregion

        #region Constructors

        protected FreEmbeddedRemoteFiles(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null when the entry has no FTP settings, in which case Setup returns false.
        /// </summary>
        protected FtpConnection FtpConnection { get; private set; }

        protected EnhancedRichTextBox LogBox
        {
            get { return this.txtLog; }
        }

        #endregion

        #region Methods

        public override bool Setup(Connection currentConnection, OpenConnectionMode openConnectionMode)
        {
            this.FtpConnection = currentConnection == null ? null : currentConnection.Ftp;
            return this.FtpConnection != null;
        }

        /// <summary>
        /// Shows the listing of the folder the session starts in.
        /// </summary>
        protected void OpenStartFolder(string path)
        {
            this.folders.Clear();
            // A null or empty start path becomes ".", the server's current folder.
            this.folders.Push(string.IsNullOrEmpty(path) ? "." : path);
            this.LoadCurrentFolder();
        }

        /// <summary>
        /// Adds one entry to the listing being filled by FillList.
        /// </summary>
        protected void AddItem(string name, bool isDirectory, long length, DateTime modified)
        {
            // Folders get an empty size cell. N0 adds group separators, so 1234567 shows as
            // 1,234,567 in an English culture. The date uses the short date and time format.
            var item = new ListViewItem(new[] { name, isDirectory ? string.Empty : length.ToString("N0"), modified.ToString("g") });
            // The folder flag is stored in Tag, and double-click and drag read it back as a bool.
            item.Tag = isDirectory;
            this.lvFiles.Items.Add(item);
        }

        protected abstract DataObject CreateDragData(DragDropSelectedItem[] selectedItems);

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Lists the remote folder through AddItem.
        /// </summary>
        protected abstract void FillList(string path);

        protected void WriteLog(string message, Color color)
        {
            // Messages arriving after the box is disposed are dropped.
            if (this.txtLog.IsDisposed)
            {
                return;
            }

            if (this.txtLog.InvokeRequired)
            {
                // Calls from another thread are posted back to the UI thread and re-enter this
                // method there.
                this.txtLog.BeginInvoke(new Action<string, Color>(this.WriteLog), message, color);
                return;
            }

            // The caret is moved to the end and the color is set before appending, so only the new
            // line takes that color.
            this.txtLog.SelectionStart = this.txtLog.TextLength;
            this.txtLog.SelectionLength = 0;
            this.txtLog.SelectionColor = color;
            this.txtLog.AppendText(message + Environment.NewLine);
        }

        private static string Combine(string path, string name)
        {
            // Examples: "/pub" with "a.txt" gives "/pub/a.txt", "/" gives "/a.txt", and "." gives
            // "./a.txt".
            return path.EndsWith("/") ? path + name : path + "/" + name;
        }

        private void ButRefreshClick(object sender, EventArgs e)
        {
            this.LoadCurrentFolder();
        }

        private void ButUpClick(object sender, EventArgs e)
        {
            // The start folder is never popped.
            if (this.folders.Count > 1)
            {
                this.folders.Pop();
                this.LoadCurrentFolder();
            }
        }

        private void LoadCurrentFolder()
        {
            if (this.folders.Count == 0)
            {
                return;
            }

            string path = this.folders.Peek();
            using (new WaitCursor())
            {
                this.lvFiles.BeginUpdate();
                // The list is cleared before listing. A listing that fails part-way keeps the rows
                // already added.
                this.lvFiles.Items.Clear();
                try
                {
                    this.FillList(path);
                }
                catch (Exception ex)
                {
                    // The error is logged silently and also written to the session log in the
                    // error color; the path label still updates below.
                    LogManager.LogSilentError(ex, true);
                    this.WriteLog(ex.Message, NativeFtpLogWriter.COLORERROR);
                }
                finally
                {
                    this.lvFiles.EndUpdate();
                }
            }

            this.lblPath.Text = path;
            // Up is enabled only while the view is below the start folder.
            this.butUp.Enabled = this.folders.Count > 1;
        }

        private void LvFilesDoubleClick(object sender, EventArgs e)
        {
            // Only a single selected folder opens; double-clicking a file does nothing.
            if (this.lvFiles.SelectedItems.Count == 1 && (bool)this.lvFiles.SelectedItems[0].Tag)
            {
                this.folders.Push(Combine(this.folders.Peek(), this.lvFiles.SelectedItems[0].Text));
                this.LoadCurrentFolder();
            }
        }

        private void LvFilesItemDrag(object sender, ItemDragEventArgs e)
        {
            // Selected folders are left out of the drag; only files, given full remote paths, are
            // passed on.
            string path = this.folders.Peek();
            DragDropSelectedItem[] selectedItems = this.lvFiles.SelectedItems.Cast<ListViewItem>()
                .Where(i => !(bool)i.Tag)
                .Select(i => new DragDropSelectedItem(Combine(path, i.Text)))
                .ToArray();
            if (selectedItems.Length > 0)
            {
                // No drag starts if the selection holds only folders.
                this.lvFiles.DoDragDrop(this.CreateDragData(selectedItems), DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// The split container is added before the toolbar so that the toolbar, docked at the top,
        /// takes its strip before the fill control takes the remaining space. The file list sits
        /// above the log.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new ToolStrip();
            this.butUp = new ToolStripButton();
            this.butRefresh = new ToolStripButton();
            this.lblPath = new ToolStripLabel();
            this.splitContainer = new SplitContainer();
            this.lvFiles = new ListView();
            this.colName = new ColumnHeader();
            this.colSize = new ColumnHeader();
            this.colModified = new ColumnHeader();
            this.txtLog = new EnhancedRichTextBox();
            this.toolStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();

            this.butUp.Enabled = false;
            this.butUp.Name = "butUp";
            this.butUp.Text = "Up";
            this.butUp.Click += this.ButUpClick;
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Text = "Refresh";
            this.butRefresh.Click += this.ButRefreshClick;
            this.lblPath.Name = "lblPath";
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.butUp, this.butRefresh, new ToolStripSeparator(), this.lblPath });
            this.toolStrip.Name = "toolStrip";

            this.colName.Text = "Name";
            this.colName.Width = 320;
            this.colSize.Text = "Size";
            this.colSize.TextAlign = HorizontalAlignment.Right;
            this.colSize.Width = 100;
            this.colModified.Text = "Modified";
            this.colModified.Width = 140;
            this.lvFiles.Columns.AddRange(new[] { this.colName, this.colSize, this.colModified });
            this.lvFiles.Dock = DockStyle.Fill;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.HideSelection = false;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.View = View.Details;
            this.lvFiles.DoubleClick += this.LvFilesDoubleClick;
            this.lvFiles.ItemDrag += this.LvFilesItemDrag;

            this.txtLog.Dock = DockStyle.Fill;
            this.txtLog.MaxLength = 100000;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;

            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.lvFiles);
            this.splitContainer.Panel2.Controls.Add(this.txtLog);
            this.splitContainer.Size = new Size(600, 400);
            this.splitContainer.SplitterDistance = 290;

            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Size = new Size(600, 425);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
