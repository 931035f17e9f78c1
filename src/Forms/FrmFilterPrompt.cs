/*
 * Hosts a top-most dialog for filtering and browsing connections, with a filter frame above a tree
 * list view and a context menu built by a SessionMenuManager bound to that view.
 * DoInitializeComponent runs the designer layout before wiring the menu, so the controls exist
 * when the manager and view are linked. Escape cancels the dialog. Return opens the selected
 * connection through the main form and closes with OK, unless an option turns that off. Each time
 * the form is shown, it reloads the list, selects the filter text and activates the window.
 */
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmFilterPrompt : FrmBorder
    {
        /// <summary>
        /// Created in DoInitializeComponent. Its menus fill cmConnection, and their states are
        /// refreshed every time that menu opens.
        /// </summary>
        SessionMenuManager contextMenuManager;

        
        public string Filter
        {
            get { return freConnectionFilter.Filter; }
            set { freConnectionFilter.Filter = value; }
        }

        public FreConnectionTreeListView View
        {
            get { return freConnectionTreeView; }
        }

        public void LoadData()
        {
            freConnectionTreeView.RefreshConnectionList(ConnectionManager.Connections, true);
        }

        public void FocusFilter()
        {
            freConnectionFilter.FocusFilter();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            contextMenuManager = new SessionMenuManager(false);
            contextMenuManager.Source = this.freConnectionTreeView;
            cmConnection.Items.AddRange(contextMenuManager.Menus);
            freConnectionTreeView.SetContextMenuStrip(cmConnection);

            freConnectionTreeView.DisableAutoFocus = true;

            UIManager.ApplyStyle(cmConnection);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                return true;
            }

            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                // When DisableOpenOnEnterKey is set, Return is still consumed by returning true.
                // The form stays open and the key never reaches the base handling.
                if (!OptionManager.Options.DisableOpenOnEnterKey)
                {
                    UIManager.FrmMain.OpenConnectionKeyPressed();
                    this.DialogResult = DialogResult.OK;
                }
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void FrmFilterPrompt_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 starts a rename only when no Alt, Control or Shift modifier is held.
            if (!e.Alt && !e.Control && !e.Shift)
            {
                if (e.KeyCode == Keys.F2)
                {
                    ActionManager.BeginRename(freConnectionTreeView);
                }
            }
        }

        private void FrmFilterPrompt_Shown(object sender, EventArgs e)
        {
            freConnectionTreeView.RefreshConnectionList(ConnectionManager.Connections, false);
            freConnectionFilter.SelectAll();
            Activate();
        }

        private void FrmFilterPrompt_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                this.freConnectionFilter.FilterTextBox.Select();
        }

        private void cmConnection_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            contextMenuManager.SetControlStates();
        }
    }
}
