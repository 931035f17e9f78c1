/*
 * Shows the list returned by PasswordQualityEstimator.GetForbiddenPasswords, narrowed to the
 * entries that contain the text typed in the filter box. DoInitializeComponent builds the controls
 * and fills the list once. After that, each change to the filter text calls RefreshList again,
 * which rebuilds the list and the count label from scratch.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the popular passwords that the generator never proposes and that the analyzer
    /// rates as the weakest; the text box filters the list.
    /// </summary>
    public class FrmForbiddenPassword : FrmBorder
    {
        #region Fields

        private Button butClose;
        private HorizontalPanel horizontalPanel;
        private Label lblCount;
        private ListBox lbPasswords;
        private TextBox txtFilter;

        #endregion

        #region Methods

        /// <summary>
        /// InitializeComponent must run before RefreshList, because RefreshList reads txtFilter,
        /// lbPasswords and lblCount.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.RefreshList();
        }

        /// <summary>
        /// Matching ignores case, and an empty filter keeps every entry; for example "Ab" keeps
        /// "cabin". The label shows the filtered count, not the total count.
        /// </summary>
        private void RefreshList()
        {
            string filter = this.txtFilter.Text;
            string[] passwords = PasswordQualityEstimator.GetForbiddenPasswords()
                .Where(password => filter.Length == 0 || password.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                .ToArray();
            // BeginUpdate and EndUpdate around Clear and AddRange stop the list box from redrawing
            // once per added item.
            this.lbPasswords.BeginUpdate();
            this.lbPasswords.Items.Clear();
            this.lbPasswords.Items.AddRange(passwords);
            this.lbPasswords.EndUpdate();
            this.lblCount.Text = string.Format("{0} password(s)", passwords.Length);
        }

        private void InitializeComponent()
        {
            this.txtFilter = new TextBox();
            this.lbPasswords = new ListBox();
            this.lblCount = new Label();
            this.horizontalPanel = new HorizontalPanel();
            this.butClose = new Button();
            this.SuspendLayout();

            this.txtFilter.Dock = DockStyle.Top;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TextChanged += (sender, e) => this.RefreshList();
            this.lbPasswords.Dock = DockStyle.Fill;
            this.lbPasswords.IntegralHeight = false;
            this.lbPasswords.Name = "lbPasswords";
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(12, 13);
            this.lblCount.Name = "lblCount";

            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.OK;
            this.butClose.Location = new Point(233, 8);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(75, 23);
            this.butClose.Text = "Close";
            this.horizontalPanel.Controls.Add(this.lblCount);
            this.horizontalPanel.Controls.Add(this.butClose);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(320, 40);

            this.CancelButton = this.butClose;
            this.ClientSize = new Size(320, 420);
            this.Controls.Add(this.lbPasswords);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmForbiddenPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Forbidden Passwords";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
