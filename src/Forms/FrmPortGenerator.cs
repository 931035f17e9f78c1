/*
 * Dialog that draws a random port from the From–To range. When the checkbox is ticked, it first
 * leaves out the ports used by any active TCP or UDP listener on this machine. Generate writes the
 * result into a read-only box, and Copy puts it on the clipboard when the box is not empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks a random port number in a range, leaving out the ports this machine already listens
    /// on when asked; the result can be copied.
    /// </summary>
    public class FrmPortGenerator : FrmBase
    {
        #region Fields

        private readonly Random random = new Random();
        private CheckBox chkExcludeUsedPorts;
        private NumericUpDown numMaximum;
        private NumericUpDown numMinimum;
        private TextBox txtPort;

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.numMinimum = new NumericUpDown();
            this.numMaximum = new NumericUpDown();
            this.chkExcludeUsedPorts = new CheckBox();
            this.txtPort = new TextBox();
            Button butGenerate = new Button();
            Button butCopy = new Button();
            Button butClose = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.numMinimum.Location = new Point(110, 12);
            this.numMinimum.Maximum = 65535;
            this.numMinimum.Minimum = 1;
            this.numMinimum.Size = new Size(80, 21);
            this.numMinimum.Value = 49152;
            this.numMaximum.Location = new Point(110, 40);
            this.numMaximum.Maximum = 65535;
            this.numMaximum.Minimum = 1;
            this.numMaximum.Size = new Size(80, 21);
            this.numMaximum.Value = 65535;
            this.chkExcludeUsedPorts.AutoSize = true;
            this.chkExcludeUsedPorts.Checked = true;
            this.chkExcludeUsedPorts.Location = new Point(110, 68);
            this.chkExcludeUsedPorts.Text = "Exclude the ports in use on this machine";
            this.txtPort.Location = new Point(110, 96);
            this.txtPort.ReadOnly = true;
            this.txtPort.Size = new Size(80, 21);
            butGenerate.Location = new Point(196, 95);
            butGenerate.Size = new Size(75, 23);
            butGenerate.Text = "Generate";
            butGenerate.Click += (sender, e) => this.Generate();
            butCopy.Location = new Point(277, 95);
            butCopy.Size = new Size(75, 23);
            butCopy.Text = "Copy";
            butCopy.Click += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(this.txtPort.Text))
                {
                    ClipboardManager.SetText(this.txtPort.Text);
                }
            };
            butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butClose.DialogResult = DialogResult.Cancel;
            butClose.Location = new Point(317, 8);
            butClose.Size = new Size(75, 23);
            butClose.Text = "Close";
            butClose.Click += (sender, e) => this.Close();
            horizontalPanel.Controls.Add(butClose);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(404, 40);

            this.AcceptButton = butGenerate;
            this.CancelButton = butClose;
            this.ClientSize = new Size(404, 172);
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 15), Text = "From" });
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 43), Text = "To" });
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 99), Text = "Port" });
            this.Controls.Add(this.numMinimum);
            this.Controls.Add(this.numMaximum);
            this.Controls.Add(this.chkExcludeUsedPorts);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(butGenerate);
            this.Controls.Add(butCopy);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmPortGenerator";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Port Generator";
        }

        private void Generate()
        {
            // The bounds are put in order here, so From 60000 and To 50000 still search 50000 to
            // 60000.
            int minimum = (int)Math.Min(this.numMinimum.Value, this.numMaximum.Value);
            int maximum = (int)Math.Max(this.numMinimum.Value, this.numMaximum.Value);
            HashSet<int> used = new HashSet<int>();
            if (this.chkExcludeUsedPorts.Checked)
            {
                IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                foreach (IPEndPoint endPoint in properties.GetActiveTcpListeners())
                {
                    used.Add(endPoint.Port);
                }

                foreach (IPEndPoint endPoint in properties.GetActiveUdpListeners())
                {
                    used.Add(endPoint.Port);
                }
            }

            List<int> free = new List<int>();
            // Every port in the range is tested, up to 65535 candidates, so the draw is uniform
            // over the free ports.
            for (int port = minimum; port <= maximum; port++)
            {
                if (!used.Contains(port))
                {
                    free.Add(port);
                }
            }

            // An empty box means no free port was found; Next(count) yields an index from 0 to
            // count - 1.
            this.txtPort.Text = free.Count == 0 ? string.Empty : free[this.random.Next(free.Count)].ToString();
        }

        #endregion
    }
}
