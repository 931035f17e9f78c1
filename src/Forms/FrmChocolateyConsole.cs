/*
 * Lists the installed Chocolatey packages and runs install, update or uninstall through
 * ChocolateyManager, reloading the list after each action. Install takes the typed name; update
 * and uninstall take the selected row, or the typed name when no row is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Managers.Chocolatey;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Embedded console of the local Chocolatey packages: lists the installed packages and
    /// installs, updates or uninstalls one through ChocolateyManager.
    /// </summary>
    public class FrmChocolateyConsole : FrmBase
    {
        #region Fields

        private Button butInstall;
        private Button butRefresh;
        private Button butUninstall;
        private Button butUpdate;
        private ColumnHeader colName;
        private ColumnHeader colVersion;
        private ListView lvPackages;
        private Panel pnlTop;
        private TextBox txtPackageName;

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
            this.RefreshPackages();
        }

        /// <summary>
        /// MultiSelect is off, so Count is 0 or 1; with no row selected the trimmed text box value
        /// is used, which may be empty.
        /// </summary>
        private string SelectedPackageName
        {
            get { return this.lvPackages.SelectedItems.Count == 1 ? this.lvPackages.SelectedItems[0].Text : this.txtPackageName.Text.Trim(); }
        }

        /// <summary>
        /// The list is cleared before reading, so if Installed throws, the error is logged and the
        /// list keeps only the rows added so far; EndUpdate in finally restores painting either
        /// way.
        /// </summary>
        private void RefreshPackages()
        {
            this.lvPackages.BeginUpdate();
            try
            {
                this.lvPackages.Items.Clear();
                foreach (ChocolateyPackage package in ChocolateyManager.Installed())
                {
                    this.lvPackages.Items.Add(new ListViewItem(new[] { package.Name, package.InstalledVersion }));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
            finally
            {
                this.lvPackages.EndUpdate();
            }
        }

        private void butInstall_Click(object sender, EventArgs e)
        {
            ChocolateyManager.InstallPackage(this.txtPackageName.Text.Trim());
            this.RefreshPackages();
        }

        private void butUninstall_Click(object sender, EventArgs e)
        {
            ChocolateyManager.UninstallPackage(this.SelectedPackageName);
            this.RefreshPackages();
        }

        private void butUpdate_Click(object sender, EventArgs e)
        {
            ChocolateyManager.UpdatePackage(this.SelectedPackageName);
            this.RefreshPackages();
        }

        /// <summary>
        /// Buttons sit on one row at y = 8, each 75 wide; the callers space them 81 apart (218,
        /// 299, 380, 461), which leaves a 6-pixel gap.
        /// </summary>
        private static Button CreateButton(string name, string text, int left, EventHandler click)
        {
            Button button = new Button();
            button.Location = new Point(left, 8);
            button.Name = name;
            button.Size = new Size(75, 23);
            button.Text = text;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The Fill list view is added before the top panel, so the panel docks first and the list
        /// takes the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new Panel();
            this.txtPackageName = new TextBox();
            this.lvPackages = new ListView();
            this.colName = new ColumnHeader();
            this.colVersion = new ColumnHeader();
            this.SuspendLayout();

            this.txtPackageName.Location = new Point(12, 9);
            this.txtPackageName.Name = "txtPackageName";
            this.txtPackageName.Size = new Size(200, 21);
            this.butInstall = CreateButton("butInstall", "Install", 218, this.butInstall_Click);
            this.butUpdate = CreateButton("butUpdate", "Update", 299, this.butUpdate_Click);
            this.butUninstall = CreateButton("butUninstall", "Uninstall", 380, this.butUninstall_Click);
            this.butRefresh = CreateButton("butRefresh", "Refresh", 461, (sender, e) => this.RefreshPackages());
            this.pnlTop.Controls.AddRange(new Control[] { this.txtPackageName, this.butInstall, this.butUpdate, this.butUninstall, this.butRefresh });
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(600, 40);

            this.colName.Text = "Package";
            this.colName.Width = 300;
            this.colVersion.Text = "Version";
            this.colVersion.Width = 150;
            this.lvPackages.Columns.AddRange(new ColumnHeader[] { this.colName, this.colVersion });
            this.lvPackages.Dock = DockStyle.Fill;
            this.lvPackages.FullRowSelect = true;
            this.lvPackages.HideSelection = false;
            this.lvPackages.MultiSelect = false;
            this.lvPackages.Name = "lvPackages";
            this.lvPackages.View = View.Details;

            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.lvPackages);
            this.Controls.Add(this.pnlTop);
            this.Name = "FrmChocolateyConsole";
            this.Text = "Chocolatey";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
