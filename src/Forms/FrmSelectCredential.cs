/*
 * Picks a single entry from a tree with a search box above it. The tree, search box and placement
 * ID reach the FrmSelectSessionBase base through the overridden properties, and text changes and
 * key presses in the search box go to its DoTxtSearchTextChanged and DoTxtSearchKeyDown handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Dialog that picks one entry (credential, contact, macro...) from a tree with a search box;
    /// OK requires an entry to be selected.
    /// </summary>
    public class FrmSelectCredential : FrmSelectSessionBase
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private FreConnectionTreeListView freConnectionTreeView;
        private HorizontalPanel horizontalPanel;
        private EnhancedTextBox txtSearch;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Whether the caller lets the user create a new entry from the dialog.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowAdd { get; set; }

        protected override FreConnectionTreeListView FreConnectionTreeView
        {
            get { return this.freConnectionTreeView; }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        protected override TextBox TxtSearch
        {
            get { return this.txtSearch; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A double-click on a tree node clicks OK, so both paths share the check that calls
        /// CancelClose and keeps the dialog open while CurrentItem is null.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.txtSearch = new EnhancedTextBox();
            this.freConnectionTreeView = new FreConnectionTreeListView();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            SuspendLayout();

            this.txtSearch.Dock = DockStyle.Top;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Tag = "[Value]";
            this.txtSearch.TextChanged += (sender, e) => DoTxtSearchTextChanged();
            this.txtSearch.KeyDown += (sender, e) => DoTxtSearchKeyDown(e);

            this.freConnectionTreeView.Dock = DockStyle.Fill;
            this.freConnectionTreeView.Name = "freConnectionTreeView";
            this.freConnectionTreeView.DoubleTreeNodeClick += (sender, e) => this.butOk.PerformClick();

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(216, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";
            this.butOk.Click += (sender, e) =>
            {
                if (CurrentItem == null)
                {
                    CancelClose();
                }
            };

            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(297, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";

            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(384, 40);

            AcceptButton = this.butOk;
            CancelButton = this.butCancel;
            ClientSize = new Size(384, 461);
            Controls.Add(this.freConnectionTreeView);
            Controls.Add(this.txtSearch);
            Controls.Add(this.horizontalPanel);
            MinimizeBox = false;
            Name = "FrmSelectCredential";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Methods
    }
}
