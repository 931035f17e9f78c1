/*
 * Lays out a search box, a read-only single-select entry tree, and OK and Cancel buttons, and
 * hands search typing and the Down key to the base class helpers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks the typing macro to send to the terminal; double-click or OK chooses the selected one.
    /// </summary>
    public class FrmSelectTypingMacro : FrmSelectSessionBase
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private FreConnectionTreeListView freConnectionTreeView;
        private HorizontalPanel horizontalPanel;
        private EnhancedTextBox txtSearch;

        #endregion

        #region Properties

        protected override FreConnectionTreeListView FreConnectionTreeView
        {
            get { return this.freConnectionTreeView; }
        }

        protected override TextBox TxtSearch
        {
            get { return this.txtSearch; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs InitializeComponent first because the settings below need the controls it creates.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();

            this.freConnectionTreeView.MultiSelect = false;
            this.freConnectionTreeView.ReadOnly = true;
            this.freConnectionTreeView.UseOptionFilter = false;
            this.txtSearch.CueBannerText = Properties.UIResources.txtFilterCueBanner;
        }

        /// <summary>
        /// With no current item the double-click is ignored and the dialog stays open.
        /// </summary>
        private void FreConnectionTreeViewDoubleClick(object sender, EventArgs e)
        {
            if (this.CurrentItem != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Controls added later dock first, so the search box and the button panel take the top and
        /// bottom, and the tree, added first, fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSearch = new EnhancedTextBox();
            this.freConnectionTreeView = new FreConnectionTreeListView();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.txtSearch.Dock = DockStyle.Top;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += (sender, e) => this.DoTxtSearchTextChanged();
            this.txtSearch.KeyDown += (sender, e) => this.DoTxtSearchKeyDown(e);

            this.freConnectionTreeView.Dock = DockStyle.Fill;
            this.freConnectionTreeView.Name = "freConnectionTreeView";
            this.freConnectionTreeView.TabIndex = 1;
            this.freConnectionTreeView.DoubleClick += this.FreConnectionTreeViewDoubleClick;

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(214, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(80, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "OK";
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(300, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(80, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(390, 38);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(390, 420);
            this.Controls.Add(this.freConnectionTreeView);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmSelectTypingMacro";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select a typing macro";
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
