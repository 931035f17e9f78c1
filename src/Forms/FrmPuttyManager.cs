/*
 * Shows the PuTTY sessions that PuttyManager reports in a details list and lets the user delete,
 * export or import them. OnLoad fills the list through LoadSessions. Delete and Import change the
 * stored sessions and then rebuild the whole list. Export only writes the selected sessions to an
 * XML file. Each row's text is the session name, and SelectedNames hands that name to every
 * PuttyManager call as the key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Importers.Putty;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the PuTTY sessions saved in the registry; they can be exported to an XML file,
    /// imported from one, or deleted.
    /// </summary>
    public class FrmPuttyManager : FrmBase
    {
        #region Fields

        /// <summary>
        /// Each item's Text is the session name and its sub-items are host, protocol and port, in
        /// the order of the columns added below.
        /// </summary>
        private ListViewXP lvSessions;

        #endregion

        #region Methods

        /// <summary>
        /// The fill list is added before the bottom button panel, so the panel claims its edge
        /// first and the list takes the rest. With right-to-left flow, the first button added
        /// (Close) sits rightmost and Import sits leftmost.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lvSessions = new ListViewXP();
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            Button butClose = new Button();

            this.lvSessions.Dock = DockStyle.Fill;
            this.lvSessions.FullRowSelect = true;
            this.lvSessions.HideSelection = false;
            this.lvSessions.View = View.Details;
            this.lvSessions.Columns.Add("Name", 180);
            this.lvSessions.Columns.Add("Host", 160);
            this.lvSessions.Columns.Add("Protocol", 80);
            this.lvSessions.Columns.Add("Port", 60);

            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            buttons.Padding = new Padding(4);
            butClose.DialogResult = DialogResult.Cancel;
            butClose.Text = "Close";
            buttons.Controls.Add(butClose);
            buttons.Controls.Add(CreateButton("Delete", this.butDelete_Click));
            buttons.Controls.Add(CreateButton("Export...", this.butExport_Click));
            buttons.Controls.Add(CreateButton("Import...", this.butImport_Click));

            this.CancelButton = butClose;
            this.ClientSize = new Size(520, 360);
            this.Controls.Add(this.lvSessions);
            this.Controls.Add(buttons);
            this.MinimizeBox = false;
            this.Name = "FrmPuttyManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PuTTY Sessions";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LoadSessions();
        }

        private static Button CreateButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += click;
            return button;
        }

        private void butDelete_Click(object sender, EventArgs e)
        {
            string[] names = this.SelectedNames();
            // Nothing selected returns silently. Otherwise the prompt shows the count; for
            // example, three selected rows give "Delete 3 session(s)?".
            if (names.Length == 0 || !UIManager.ShowConfirmationMessage(string.Format("Delete {0} session(s)?", names.Length)))
            {
                return;
            }

            foreach (string name in names)
            {
                PuttyManager.DeleteSession(name);
            }

            // The list is rebuilt from PuttyManager rather than pruned, so it matches what is
            // really stored.
            this.LoadSessions();
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            string[] names = this.SelectedNames();
            if (names.Length == 0)
            {
                return;
            }

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the selected names are written, not every session.
                    PuttyManager.ExportToXML(dialog.FileName, names);
                }
            }
        }

        private void butImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    PuttyManager.ImportFromXML(dialog.FileName);
                    this.LoadSessions();
                }
            }
        }

        /// <summary>
        /// The try/finally ensures EndUpdate runs even if reading the sessions throws, so the list
        /// is never left frozen.
        /// </summary>
        private void LoadSessions()
        {
            this.lvSessions.BeginUpdate();
            try
            {
                this.lvSessions.Items.Clear();
                foreach (PuttyInfoSession session in PuttyManager.GetInfoSessions())
                {
                    ListViewItem item = new ListViewItem(session.Name);
                    item.SubItems.Add(session.HostName);
                    item.SubItems.Add(session.PuttyConnectionType);
                    item.SubItems.Add(session.PortNumber.ToString());
                    this.lvSessions.Items.Add(item);
                }
            }
            finally
            {
                this.lvSessions.EndUpdate();
            }
        }

        /// <summary>
        /// Returns an empty array, not null, when nothing is selected; callers test Length.
        /// </summary>
        private string[] SelectedNames()
        {
            List<string> names = new List<string>();
            foreach (ListViewItem item in this.lvSessions.SelectedItems)
            {
                names.Add(item.Text);
            }

            return names.ToArray();
        }

        #endregion
    }
}
