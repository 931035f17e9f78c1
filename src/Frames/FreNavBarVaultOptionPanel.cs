/*
 * Vault variant of the navigation bar options page, with three check boxes for the favorites
 * filter, favorite sub connections and the personal filter. It has no open-mode combo box and no
 * favorites-in-list box. DoInitializeComponent builds the boxes and must precede
 * LoadOptionInControls and SaveOptionFromControls. Those copy only these three booleans, leaving
 * the other Option fields untouched.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Navigation bar options page of the vault.
    /// </summary>
    public class FreNavBarVaultOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private CheckBox chkFavoriteApplyFilter;
        private CheckBox chkFavoriteShowSubConnections;
        private CheckBox chkPersonalApplyFilter;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.chkFavoriteApplyFilter.Checked = option.FavoriteApplyFilter;
            this.chkFavoriteShowSubConnections.Checked = option.FavoriteShowSubConnections;
            this.chkPersonalApplyFilter.Checked = option.PersonalApplyFilter;
        }

        public override void SaveOptionFromControls(Option option)
        {
            option.FavoriteApplyFilter = this.chkFavoriteApplyFilter.Checked;
            option.FavoriteShowSubConnections = this.chkFavoriteShowSubConnections.Checked;
            option.PersonalApplyFilter = this.chkPersonalApplyFilter.Checked;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.chkFavoriteApplyFilter = this.AddCheckBox("Apply the filter to the favorites", "chkFavoriteApplyFilter");
            this.chkFavoriteShowSubConnections = this.AddCheckBox("Show the sub connections of the favorites", "chkFavoriteShowSubConnections");
            this.chkPersonalApplyFilter = this.AddCheckBox("Apply the filter to the personal entries", "chkPersonalApplyFilter");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreNavBarVaultOptionPanel";
        }

        /// <summary>
        /// Each box is appended to pnlOptions, so the boxes appear in the order of these calls.
        /// </summary>
        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        #endregion Methods
    }
}
