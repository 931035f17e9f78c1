/*
 * Fills the list once, when the form loads, with one row for each connection whose user-specific
 * override exists and is not empty. Each row shows the entry name, its group and the kinds of
 * settings it overrides. The Close button is the cancel button, so Escape closes the form as well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the entries of the data source that have user specific settings, with what each
    /// overrides (credentials, display, screen size).
    /// </summary>
    public class FrmUserSpecificSettingsManager : FrmBase
    {
        #region Fields

        /// <summary>
        /// Three columns: the entry name, its group and a comma-separated list of what it
        /// overrides.
        /// </summary>
        private ListViewXP lvEntries;

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lvEntries = new ListViewXP();
            Button butClose = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.lvEntries.Dock = DockStyle.Fill;
            this.lvEntries.FullRowSelect = true;
            this.lvEntries.View = View.Details;
            this.lvEntries.Columns.Add("Entry", 240);
            this.lvEntries.Columns.Add("Group", 160);
            this.lvEntries.Columns.Add("Overrides", 200);

            butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butClose.DialogResult = DialogResult.Cancel;
            butClose.Location = new Point(517, 8);
            butClose.Size = new Size(75, 23);
            butClose.Text = "Close";
            horizontalPanel.Controls.Add(butClose);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(604, 40);

            this.CancelButton = butClose;
            this.ClientSize = new Size(604, 380);
            this.Controls.Add(this.lvEntries);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmUserSpecificSettingsManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "User Specific Settings";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (Connection connection in ConnectionManager.Connections)
            {
                BaseConnectionOverride connectionOverride = ConnectionOverrideManager.GetConnectionOverride(connection, OverrideMode.UserSpecific);
                // A missing override and an empty one are treated alike, so neither adds a row.
                if (connectionOverride == null || connectionOverride.IsEmpty)
                {
                    continue;
                }

                // The order of the checks fixes the order of the list, e.g. credential and screen
                // size overrides give "Credentials, Screen size".
                List<string> overrides = new List<string>();
                if (connectionOverride.OverrideCredential)
                {
                    overrides.Add("Credentials");
                }

                if (connectionOverride.OverrideDisplay)
                {
                    overrides.Add("Display");
                }

                if (connectionOverride.OverrideScreenSize)
                {
                    overrides.Add("Screen size");
                }

                ListViewItem item = new ListViewItem(connection.Name);
                item.SubItems.Add(connection.Group);
                item.SubItems.Add(string.Join(", ", overrides.ToArray()));
                // The Tag keeps the Connection itself, so a row can be mapped back to its entry
                // without looking it up by name.
                item.Tag = connection;
                this.lvEntries.Items.Add(item);
            }
        }

        #endregion
    }
}
