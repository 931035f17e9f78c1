/*
 * Checked list of every role from the security manager, with the user's current custom roles
 * ticked. IDs are compared after NormalizeID strips braces and lowercases them, so a stored ID
 * written in another form still matches. CustomRoles returns the checked roles' IDs as ToString
 * gives them, not normalized.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Checks the custom roles a user belongs to; the roles are kept by their IDs.
    /// </summary>
    public class FrmUserInfoRoles : FrmBase
    {
        #region Fields

        private CheckedListBox clbRoles;

        #endregion

        #region Constructors

        public FrmUserInfoRoles(UserInfo userInfo, string[] customRoles, ISecurityManager manager)
        {
            if (userInfo != null)
            {
                this.Text = "Roles - " + userInfo.Name;
            }

            // A null customRoles array ticks no role, and duplicate IDs collapse into one entry of
            // the set.
            HashSet<string> current = new HashSet<string>((customRoles ?? new string[0]).Select(NormalizeID));
            DataTable roles = manager.GetAllRoleInfos();
            foreach (DataRow row in roles.Rows)
            {
                RoleInfo role = new RoleInfo(row);
                this.clbRoles.Items.Add(new RoleItem(role), current.Contains(NormalizeID(role.ID.ToString())));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Meant to be read after OK; the IDs come in the order of the list.
        /// </summary>
        public string[] CustomRoles
        {
            get { return this.clbRoles.CheckedItems.Cast<RoleItem>().Select(r => r.Role.ID.ToString()).ToArray(); }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.clbRoles = new CheckedListBox();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.clbRoles.CheckOnClick = true;
            this.clbRoles.Dock = DockStyle.Fill;
            this.clbRoles.IntegralHeight = false;
            butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(196, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(277, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(364, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(364, 320);
            this.Controls.Add(this.clbRoles);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmUserInfoRoles";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Roles";
        }

        /// <summary>
        /// Example: "{AB-12}" becomes "ab-12".
        /// </summary>
        private static string NormalizeID(string id)
        {
            return id.Replace("{", string.Empty).Replace("}", string.Empty).ToLowerInvariant();
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// The list displays ToString, so this wrapper shows the role name while keeping the
        /// RoleInfo it came from.
        /// </summary>
        private class RoleItem
        {
            public RoleItem(RoleInfo role)
            {
                this.Role = role;
            }

            public RoleInfo Role { get; private set; }

            public override string ToString()
            {
                return this.Role.Name;
            }
        }

        #endregion
    }
}
