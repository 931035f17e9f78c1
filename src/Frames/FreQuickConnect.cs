/*
 * Quick connect box: a combo for a host name and a connect button. Clicking the button and
 * pressing Enter in the combo both run Connect. Connect opens the trimmed host through
 * QuickConnectManager with the type set in the options. Only when that succeeds does it add the
 * host to the recent list and reload the combo. The drop-down list is rebuilt from the options
 * each time it opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Quick connect box of the main window: a host (with the recent ones) opened with the quick
    /// connect type chosen in the options, by Enter or the connect button.
    /// </summary>
    public class FreQuickConnect : FreBase
    {
        #region Fields

        private Button butConnect;
        private ComboBox cbHost;

        #endregion Fields

        #region Properties

        [DefaultValue(true)]
        public bool ShowConnectButton
        {
            get { return this.butConnect.Visible; }
            set { this.butConnect.Visible = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Opens the host typed; the host is remembered when the session opens.
        /// </summary>
        public void Connect(object sender, EventArgs e)
        {
            string host = this.cbHost.Text.Trim();
            if (string.IsNullOrEmpty(host))
            {
                return;
            }

            // The open mode comes from the options: embedded when DefaultOpenEmbedded is set,
            // external otherwise.
            OpenConnectionMode mode = OptionManager.Options.DefaultOpenEmbedded ? OpenConnectionMode.EMBEDDED : OpenConnectionMode.EXTERNAL;
            if (QuickConnectManager.QuickConnect(new QuickConnectManager.QuickConnectParameter { HostName = host, QuickConnectType = OptionManager.Options.QuickConnectType, ConnectionMode = mode }))
            {
                QuickConnectManager.Add(host);
                LoadHosts();
            }
        }

        public void SetControlStates()
        {
            // The button is enabled only when the text holds more than blanks. TextChanged reruns
            // this check on each edit.
            this.butConnect.Enabled = !string.IsNullOrEmpty(this.cbHost.Text.Trim());
        }

        protected override void DoInitializeComponent()
        {
            this.cbHost = new ComboBox();
            this.butConnect = new Button();
            SuspendLayout();

            this.cbHost.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.cbHost.Location = new Point(0, 0);
            this.cbHost.Name = "cbHost";
            this.cbHost.Size = new Size(150, 21);
            this.cbHost.Tag = "[Value]";
            this.cbHost.TextChanged += (sender, e) => SetControlStates();
            this.cbHost.DropDown += (sender, e) => LoadHosts();
            this.cbHost.KeyDown += CbHostKeyDown;

            this.butConnect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butConnect.Location = new Point(153, 0);
            this.butConnect.Name = "butConnect";
            this.butConnect.Size = new Size(24, 21);
            this.butConnect.Text = ">";
            this.butConnect.UseVisualStyleBackColor = true;
            this.butConnect.Click += Connect;

            Controls.Add(this.cbHost);
            Controls.Add(this.butConnect);
            Size = new Size(177, 23);
            ResumeLayout(false);
        }

        private void CbHostKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Connect(sender, e);
                // Marking the key handled and suppressed keeps Enter from reaching the combo after
                // the connect.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void LoadHosts()
        {
            // The typed text is saved and restored around the rebuild so that clearing the items
            // does not lose it. If the options or their host list are null, the combo is left with
            // no items.
            string text = this.cbHost.Text;
            this.cbHost.Items.Clear();
            if (OptionManager.Options != null && OptionManager.Options.QuickConnect != null)
            {
                foreach (string host in OptionManager.Options.QuickConnect)
                {
                    this.cbHost.Items.Add(host);
                }
            }

            this.cbHost.Text = text;
        }

        #endregion Methods
    }
}
