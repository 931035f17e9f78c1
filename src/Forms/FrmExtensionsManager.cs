/*
 * A resizable window that lists the Chrome, Firefox and Internet Explorer browser extensions. It
 * shows each one's installed version, latest published version and status, all read from
 * BrowserExtensionManager when the form loads. Each row keeps its help URL in its Tag. Install and
 * Help act on the single selected row and are enabled or disabled whenever the selection changes.
 * Close and Escape dismiss the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows the browser extensions (Chrome, Firefox, Internet Explorer): the installed version,
    /// the last published one and their state. Install opens the extension's download page,
    /// Help its help page.
    /// </summary>
    public class FrmExtensionsManager : FrmBorder
    {
        #region Fields

        private Button butClose;
        private Button butHelp;
        private Button butInstall;
        private ColumnHeader colInstalled;
        private ColumnHeader colLatest;
        private ColumnHeader colName;
        private ColumnHeader colStatus;
        private HorizontalPanel horizontalPanel;
        private ListView lvExtensions;

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Rows are added in a fixed order, and the button states are set once the list is
            // filled, while nothing is selected yet.
            this.AddExtension(BrowserExtensionManager.ChromeExtensionName, BrowserExtensionManager.GetChromeExtensionVersionInstalled, BrowserExtensionManager.ChromePluginState, BrowserExtensionManager.ChromeHelpUrl);
            this.AddExtension(BrowserExtensionManager.FirefoxExtensionName, BrowserExtensionManager.GetFirefoxExtensionVersionInstalled, BrowserExtensionManager.FirefoxPluginState, BrowserExtensionManager.FirefoxHelpUrl);
            this.AddExtension(BrowserExtensionManager.IEExtensionName, BrowserExtensionManager.GetIEExtensionVersionInstalled, BrowserExtensionManager.IEPluginState, BrowserExtensionManager.IEHelpUrl);
            this.SetControlStates();
        }

        /// <summary>
        /// If any lookup throws, the error is logged and the row is still added, holding only the
        /// sub-items filled before the failure. For example, if installedVersion throws, the row
        /// shows just the name. Convert.ToString turns a null Version into an empty cell.
        /// </summary>
        private void AddExtension(string name, Func<Version> installedVersion, Func<ExtensionStatus> state, string helpUrl)
        {
            ListViewItem item = new ListViewItem(name);
            try
            {
                item.SubItems.Add(Convert.ToString(installedVersion()));
                item.SubItems.Add(Convert.ToString(BrowserExtensionManager.GetLastExtensionVersion(name)));
                item.SubItems.Add(state().ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }

            // The help URL is stored even when the lookups fail, so Help keeps working for that
            // row.
            item.Tag = helpUrl;
            this.lvExtensions.Items.Add(item);
        }

        /// <summary>
        /// A null or empty URL is silently ignored.
        /// </summary>
        private void OpenUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                WebBrowserConnector.OpenBrowser(url);
            }
        }

        private void SetControlStates()
        {
            // MultiSelect is off, so at most one row can be selected.
            bool selected = this.lvExtensions.SelectedItems.Count == 1;
            // The && short-circuit means SelectedItems[0] is read only when a row is selected.
            // Install is enabled only when an add-on URL exists for that row's name.
            this.butInstall.Enabled = selected && !string.IsNullOrEmpty(BrowserExtensionManager.GetExternalAddOnUrl(this.lvExtensions.SelectedItems[0].Text));
            this.butHelp.Enabled = selected;
        }

        /// <summary>
        /// Both click handlers depend on SetControlStates, which enables their buttons only while
        /// exactly one row is selected.
        /// </summary>
        private void butHelp_Click(object sender, EventArgs e)
        {
            this.OpenUrl(this.lvExtensions.SelectedItems[0].Tag as string);
        }

        private void butInstall_Click(object sender, EventArgs e)
        {
            this.OpenUrl(BrowserExtensionManager.GetExternalAddOnUrl(this.lvExtensions.SelectedItems[0].Text));
        }

        /// <summary>
        /// SelectedIndexChanged re-runs SetControlStates. Close returns OK and is also the
        /// CancelButton, so Escape closes the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvExtensions = new ListView();
            this.colName = new ColumnHeader();
            this.colInstalled = new ColumnHeader();
            this.colLatest = new ColumnHeader();
            this.colStatus = new ColumnHeader();
            this.horizontalPanel = new HorizontalPanel();
            this.butInstall = new Button();
            this.butHelp = new Button();
            this.butClose = new Button();
            this.SuspendLayout();

            this.colName.Text = "Extension";
            this.colName.Width = 220;
            this.colInstalled.Text = "Installed";
            this.colInstalled.Width = 100;
            this.colLatest.Text = "Latest";
            this.colLatest.Width = 100;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 110;
            this.lvExtensions.Columns.AddRange(new ColumnHeader[] { this.colName, this.colInstalled, this.colLatest, this.colStatus });
            this.lvExtensions.Dock = DockStyle.Fill;
            this.lvExtensions.FullRowSelect = true;
            this.lvExtensions.HideSelection = false;
            this.lvExtensions.MultiSelect = false;
            this.lvExtensions.Name = "lvExtensions";
            this.lvExtensions.View = View.Details;
            this.lvExtensions.SelectedIndexChanged += (sender, e) => this.SetControlStates();

            this.butInstall.Location = new Point(12, 8);
            this.butInstall.Name = "butInstall";
            this.butInstall.Size = new Size(75, 23);
            this.butInstall.Text = "Install";
            this.butInstall.Click += new EventHandler(this.butInstall_Click);
            this.butHelp.Location = new Point(93, 8);
            this.butHelp.Name = "butHelp";
            this.butHelp.Size = new Size(75, 23);
            this.butHelp.Text = "Help";
            this.butHelp.Click += new EventHandler(this.butHelp_Click);
            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.OK;
            this.butClose.Location = new Point(463, 8);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(75, 23);
            this.butClose.Text = "Close";
            this.horizontalPanel.Controls.AddRange(new Control[] { this.butInstall, this.butHelp, this.butClose });
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(550, 40);

            this.CancelButton = this.butClose;
            this.ClientSize = new Size(550, 200);
            this.Controls.Add(this.lvExtensions);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmExtensionsManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Extensions Manager";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
