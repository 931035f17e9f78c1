/*
 * Shows the user's saved PM Pro tokens in a list, one row per token, where they can be added,
 * edited and deleted. The dialog edits only its own list rows, and each row's Tag holds its
 * PMProToken. Nothing goes back to the user settings until OK is clicked, which writes the rows
 * back as a new array and saves. Cancel leaves the stored settings as they were. The Edit and
 * Delete buttons are enabled only while exactly one row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPMProMyAccountSettings : FrmBorder
    {
        /// <summary>
        /// Created in DoInitializeComponent, so LoadPMProTokens can run only after that method has
        /// set it.
        /// </summary>
        private ListViewSortHelper sortHelper;

        public FrmPMProMyAccountSettings()
        {
            this.LoadPMProTokens(DataSourceManager.UserSettings.PMProTokenArray);
        }

        private PMProToken PmProToken
        {
            get
            {
                // Null for no selection. The list's MultiSelect is off, so the count is otherwise
                // 1.
                if (this.lvApiUsers.SelectedItems.Count != 1)
                {
                    return null;
                }

                ListViewItem item = this.lvApiUsers.SelectedItems[0];
                return item.Tag as PMProToken;
            }
        }

        private PMProToken[] PmProTokens
        {
            get
            {
                // Collects the tokens in the list's current row order. Rows whose Tag is not a
                // PMProToken are skipped, so an empty list gives an empty array.
                List<PMProToken> listPmProTokens = new List<PMProToken>();

                foreach (ListViewItem item in lvApiUsers.Items)
                {
                    PMProToken pmproToken = item.Tag as PMProToken;
                    if (pmproToken != null)
                    {
                        listPmProTokens.Add(pmproToken);
                    }
                }
                return listPmProTokens.ToArray();
            }
        }

        /// <summary>
        /// The tokens must come from a row's Tag to be edited or saved later.
        /// </summary>
        public void LoadPMProTokens(PMProToken[] pmproTokens)
        {
            // Sorts the caller's array in place, so the settings array itself is reordered. The
            // comparison is ordinal and case-sensitive, so "Zed" comes before "amy".
            Array.Sort(pmproTokens, (PMProToken x1, PMProToken y1) => { return string.CompareOrdinal(x1.UserName, y1.UserName); });
            // Sorting is switched off during the bulk add. The finally block turns it back on even
            // if adding a row throws.
            this.sortHelper.Enabled = false;

            try
            {
                foreach (PMProToken pmproToken in pmproTokens)
                {
                    // The first column shows only the icon, so the user name and workstation are
                    // added as sub-items 1 and 2.
                    ListViewItem item = new ListViewItem();
                    item.SubItems.Add(pmproToken.UserName);
                    item.SubItems.Add(pmproToken.Workstation);
                    item.Tag = pmproToken;
                    item.ImageIndex = 0;

                    this.lvApiUsers.Items.Add(item);
                }
            }
            finally
            {
                this.sortHelper.Enabled = true;
            }

            GuiHelper.SetExplorerTheme(this.lvApiUsers);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.Icon = UIManager.ApplicationIcon;

            this.sortHelper = new ListViewSortHelper(this.lvApiUsers, typeof(ListViewTextSort));
            this.imageListListView.Images.Add(Daldevel.RemoteDesktopManager.Properties.Resources.CredentialPMProSmall);

            this.SetControlStates();
        }

        /// <summary>
        /// Returns null when the editor is not closed with OK, so callers treat null as "no
        /// change".
        /// </summary>
        private PMProToken EditPMProToken(PMProToken pmproToken, bool isNew)
        {
            using (FrmPMProAccountEditor frm = new FrmPMProAccountEditor(this.lvApiUsers, isNew, false))
            {
                frm.LoadPMProTokent(pmproToken);
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                return frm.PmProToken;
            }
        }

        private void SetControlStates()
        {
            this.butDelete.Enabled = (this.PmProToken != null);
            this.butEdit.Enabled = (this.PmProToken != null);
        }

        /// <summary>
        /// Finds the first row whose token matches, ignoring case, and selects it. Empty or null
        /// input selects nothing.
        /// </summary>
        private void SetFocus(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return;
            }

            foreach (ListViewItem item in this.lvApiUsers.Items)
            {
                PMProToken pmprotoken = item.Tag as PMProToken;
                if (pmprotoken != null && pmprotoken.Token.ToUpper() == token.ToUpper())
                {
                    item.Selected = true;
                    this.lvApiUsers.Focus();
                    break;
                }
            }
        }

        private void butDelete_Click(object sender, EventArgs e)
        {
            if (this.lvApiUsers.SelectedItems.Count != 1)
            {
                return;
            }

            ListViewItem item = this.lvApiUsers.SelectedItems[0];
            PMProToken pmproToken = item.Tag as PMProToken;
            if (pmproToken == null)
            {
                return;
            }

            // The row is removed only after the user confirms. The confirmation message names the
            // token's user.
            if (UIManager.ShowConfirmationMessage(string.Format(MsgResources.DeleteThisXTokenEntry, pmproToken.UserName)))
            {
                this.lvApiUsers.Items.Remove(item);
            }
        }

        private void butEdit_Click(object sender, EventArgs e)
        {
            if (this.lvApiUsers.SelectedItems.Count != 1)
            {
                return;
            }

            ListViewItem item = this.lvApiUsers.SelectedItems[0];
            PMProToken pmproToken = item.Tag as PMProToken;
            if (pmproToken == null)
            {
                return;
            }

            PMProToken newPmProToken = this.EditPMProToken(pmproToken, false);

            if (newPmProToken != null)
            {
                // Copies the edited values into the old object first. Then the row's Tag is
                // swapped for the editor's object.
                pmproToken.UserName = newPmProToken.UserName;
                pmproToken.Workstation = newPmProToken.Workstation;
                pmproToken.Token = newPmProToken.Token;

                // Sub-item 0 is the icon column, so indexes 1 and 2 are the user name and
                // workstation cells.
                item.SubItems[1].Text = newPmProToken.UserName;
                item.SubItems[2].Text = newPmProToken.Workstation;
                item.Tag = newPmProToken;
                this.SetFocus(newPmProToken.Token);
            }
        }

        private void butNew_Click(object sender, EventArgs e)
        {
            PMProToken newPmProToken = this.EditPMProToken(new PMProToken(), true);

            if (newPmProToken != null)
            {
                ListViewItem item = new ListViewItem();
                item.SubItems.Add(newPmProToken.UserName);
                item.SubItems.Add(newPmProToken.Workstation);
                item.Tag = newPmProToken;
                item.ImageIndex = 0;

                this.lvApiUsers.Items.Add(item);
                this.SetFocus(newPmProToken.Token);
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // Replaces the stored token array with the current rows, then saves. The button's OK
            // DialogResult closes the form.
            DataSourceManager.UserSettings.PMProTokenArray = this.PmProTokens;
            DataSourceManager.SaveUserSettings();
        }

        private void lvSessions_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row goes through the same path as the Edit button.
            this.butEdit.PerformClick();
        }

        private void lvSessions_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }
    }
}
