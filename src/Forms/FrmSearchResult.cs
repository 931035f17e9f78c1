/*
 * Shows connection search results in a borderless, shadowed popup that holds a connection tree
 * view with a session context menu. ShowInactive reloads the connection list and raises the popup
 * topmost without taking focus. Losing activation or pressing Escape hides it, and Return is
 * passed to the main window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSearchResult : FrmBase
    {
        /// <summary>
        /// Win32 values for SetWindowPos and ShowWindow: topmost placement, no activation on move,
        /// and show without activating.
        /// </summary>
        private const int HWND_TOPMOST = -1;
        private const uint SWP_NOACTIVATE = 0x0010;

        private const int SW_SHOWNOACTIVATE = 4;

        private SessionMenuManager contextMenuManager;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cmConnection;
        private Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView freConnectionTreeView1;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (SystemUtils.IsWindowsXPOrBetter)
                {
                    // Adds the drop-shadow class style, only on Windows XP or later.
                    cp.ClassStyle = cp.ClassStyle | 0x20000; //WindowShadowFormStyle
                }
                return cp;
            }
        }

        public FrmSearchResult()
        {
        }

        /// <summary>
        /// The menu manager is built after InitializeComponent so the tree view and the menu strip
        /// already exist. Its items are added to the menu, and the tree view is set as its source.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            contextMenuManager = new SessionMenuManager(false);
            this.contextMenuManager.Source = this.freConnectionTreeView1;
            this.cmConnection.Items.AddRange(this.contextMenuManager.Menus);

            freConnectionTreeView1.SetContextMenuStrip(cmConnection);
            freConnectionTreeView1.DisableAutoFocus = true;

            UIManager.ApplyStyle(cmConnection);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                Hide();
                return true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                var ui = UIManager.FrmMain;
                if (ui != null)
                {
                   // Return is handed to the main window, and that call's result decides whether
                   // the key counts as handled. With no main window, base handling runs.
                   return ui.OpenConnectionKeyPressed();
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        public FreConnectionTreeListView View
        {
            get { return this.freConnectionTreeView1; }
        }



        /// <summary>
        /// Only clears Visible; the form is kept for the next ShowInactive.
        /// </summary>
        public void Hide()
        {
            this.Visible = false;
        }

        public void LoadData()
        {
            this.freConnectionTreeView1.RefreshConnectionList(ConnectionManager.Connections, true);
        }

        public void SelectView()
        {
            freConnectionTreeView1.SelectView();
        }

        public void ShowInactive()
        {
            LoadData();

            // The tree is refreshed before the popup appears.
            ShowInactiveTopmost(this);
        }

        private static void ShowInactiveTopmost(Form frm)
        {
            WinAPI.ShowWindow(frm.Handle, SW_SHOWNOACTIVATE);
            // SetWindowPos takes the handle as an int here. It reapplies the current bounds while
            // marking the window topmost, without activating it.
            WinAPI.SetWindowPos(frm.Handle.ToInt32(), HWND_TOPMOST,
            frm.Left, frm.Top, frm.Width, frm.Height,
            SWP_NOACTIVATE);
        }

        #region Misc Event
        /// <summary>
        /// Hides the popup once it loses activation.
        /// </summary>
        private void FrmSearch_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void cmConnection_Opening(object sender, CancelEventArgs e)
        {
            // Lets the menu manager update its item states just before the menu appears.
            this.contextMenuManager.SetControlStates();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmConnection = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.freConnectionTreeView1 = new Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView();
            this.SuspendLayout();
            // 
            // cmConnection
            // 
            this.cmConnection.Name = "contextMenuStrip1";
            this.cmConnection.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmConnection.Size = new System.Drawing.Size(153, 26);
            this.cmConnection.Opening += new System.ComponentModel.CancelEventHandler(this.cmConnection_Opening);
            // 
            // freConnectionTreeView1
            // 
            this.freConnectionTreeView1.AllowOpenConnectionInReadOnly = false;
            this.freConnectionTreeView1.ContextMenuStrip = this.cmConnection;
            this.freConnectionTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionTreeView1.Location = new System.Drawing.Point(2, 2);
            this.freConnectionTreeView1.MultiSelect = true;
            this.freConnectionTreeView1.Name = "freConnectionTreeView1";
            this.freConnectionTreeView1.ReadOnly = false;
            this.freConnectionTreeView1.Size = new System.Drawing.Size(336, 194);
            this.freConnectionTreeView1.TabIndex = 0;
            this.freConnectionTreeView1.UseOptionFilter = true;
            // 
            // FrmSearchResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(340, 198);
            this.Controls.Add(this.freConnectionTreeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(340, 0);
            this.Name = "FrmSearchResult";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.Text = "FrmFilter";
            this.Deactivate += new System.EventHandler(this.FrmSearch_Deactivate);
            this.ResumeLayout(false);
        }

    }

}
