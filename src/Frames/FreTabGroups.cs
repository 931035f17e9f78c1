/*
 * Lists the tab groups from ConnectionManager.GetGroupTabs in a list box, with an "All" item
 * first, and passes the user's choice to UIManager.SelectedTabGroup. The loading flag is raised
 * whenever code rebuilds the list or sets the selection, so the SelectedIndexChanged handler
 * forwards only the user's own choices. RefreshData keeps the chosen group across a rebuild and
 * falls back to "All" when that group is gone.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// List of the tab groups of the entries ("All" first); choosing one shows only the opened
    /// sessions of that group.
    /// </summary>
    public class FreTabGroups : FreBase
    {
        #region Fields

        /// <summary>
        /// True while code changes the items or the selection; LbGroupsSelectedIndexChanged checks
        /// it so these changes are not forwarded.
        /// </summary>
        private bool loading;
        private ListBox lbGroups;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The group chosen; empty for all.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public string SelectedTabGroup
        {
            // Index 0 is "All" and -1 means nothing is selected; both give the empty string.
            get { return this.lbGroups.SelectedIndex <= 0 ? string.Empty : (string)this.lbGroups.SelectedItem; }
            set
            {
                this.loading = true;
                try
                {
                    // A name that is not in the list makes IndexOf return -1, and the next step
                    // turns that into 0, so an unknown group selects "All".
                    int index = string.IsNullOrEmpty(value) ? 0 : this.lbGroups.Items.IndexOf(value);
                    this.lbGroups.SelectedIndex = index < 0 ? 0 : index;
                }
                finally
                {
                    this.loading = false;
                }
            }
        }

        #endregion Properties

        #region Methods

        public void RefreshData()
        {
            // The choice is read before Clear because clearing the items removes the selection.
            string selected = SelectedTabGroup;
            this.loading = true;
            try
            {
                this.lbGroups.Items.Clear();
                this.lbGroups.Items.Add("All");
                this.lbGroups.Items.AddRange(ConnectionManager.GetGroupTabs());
            }
            finally
            {
                this.loading = false;
            }

            SelectedTabGroup = selected;
        }

        protected override void DoInitializeComponent()
        {
            this.lbGroups = new ListBox();
            SuspendLayout();
            this.lbGroups.Dock = DockStyle.Fill;
            this.lbGroups.IntegralHeight = false;
            this.lbGroups.Name = "lbGroups";
            this.lbGroups.SelectedIndexChanged += LbGroupsSelectedIndexChanged;
            Controls.Add(this.lbGroups);
            ResumeLayout(false);
        }

        private void LbGroupsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                UIManager.SelectedTabGroup = SelectedTabGroup;
            }
        }

        #endregion Methods
    }
}
