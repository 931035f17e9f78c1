/*
 * Builds the Window menu and handles many main-menu commands. InitWindowMenus sets each item's
 * images, resource text and click handler, and fixes the order of the Window drop-down. Each time
 * that drop-down opens, the entries after its fixed ones are rebuilt with one entry per embedded
 * child window. Most other handlers open a modal dialog owned by UIManager.OwnerForm, some only
 * after the enterprise registration check passes, or pass the work to ActionManager or
 * RDMOManager. The data source information handlers export one report and then either email it as
 * an attachment or write it to a temporary HTML file for the browser.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Business.Connectors;
    using Daldevel.RemoteDesktopManager.Business.DataSources;
    using Daldevel.RemoteDesktopManager.Controls;
    using Daldevel.RemoteDesktopManager.Forms;
    using Daldevel.RemoteDesktopManager.Forms.RDMO;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.RemoteDesktopManager.RDMOProxy;
    using Daldevel.Utils;
    using Microsoft.Win32;

    public partial class MainMenuManager
    {
        #region Private Methods
        /// <summary>
        ///     Initialize the Window menu
        /// </summary>
        private void InitWindowMenus()
        {
            // The order here sets the indexes 0 to 9. mnuWindow_DropDownOpening keeps indexes 0
            // through 8 and removes everything after them, so adding or reordering items here
            // changes what it strips.
            this.MnuWindow.DropDownItems.AddRange(new ToolStripItem[] { this.MnuCascade, this.MnuTileHorizontal, this.MnuTileVertical, this.MnuArrangeIcons, this.sepWindowClose, this.MnuResetLayout, this.MnuChangeDataSource, this.MnuCloseCurrent, this.MnuCloseAll, this.sepWindowArrange });
            this.MnuWindow.Name = "mnuWindow";
            this.MnuWindow.Text = UIResources.mnuWindow;

            // The child-window entries are built here on each opening rather than once, so the
            // list matches the windows open at that moment.
            this.MnuWindow.DropDownOpening += new EventHandler(this.mnuWindow_DropDownOpening);

            this.MnuCascade.Image = Resources.RibbonArrangeCascadeSmall;
            this.MnuCascade.LargeImage = Resources.RibbonArrangeCascadeLarge;
            this.MnuCascade.Name = "mnuCascade";
            this.MnuCascade.Text = UIResources.mnuCascade;
            this.MnuCascade.Click += new EventHandler(mnuCascade_Click);

            this.MnuTileHorizontal.Image = Resources.RibbonArrangeTileVerticalSmall;
            this.MnuTileHorizontal.LargeImage = Resources.RibbonArrangeTileVerticalLarge;
            this.MnuTileHorizontal.Name = "mnuTileHorizontal";
            this.MnuTileHorizontal.Text = UIResources.mnuTileHorizontal;
            this.MnuTileHorizontal.Click += new EventHandler(mnuTileHorizontal_Click);

            this.MnuTileVertical.Image = Resources.RibbonArrangeTileHorizontalSmall;
            this.MnuTileVertical.LargeImage = Resources.RibbonArrangeTileHorizontalLarge;
            this.MnuTileVertical.Name = "mnuTileVertical";
            this.MnuTileVertical.Text = UIResources.mnuTileVertical;
            this.MnuTileVertical.Click += new EventHandler(mnuTileVertical_Click);

            this.MnuArrangeIcons.Image = Resources.RibbonArrangeIconsSmall;
            this.MnuArrangeIcons.LargeImage = Resources.RibbonArrangeIconsLarge;
            this.MnuArrangeIcons.Name = "mnuArrangeIcons";
            this.MnuArrangeIcons.Text = UIResources.mnuArrangeIcons;
            this.MnuArrangeIcons.Click += new EventHandler(mnuArrangeIcons_Click);

            this.MnuCloseCurrent.Image = Resources.RibbonCloseSmall;
            this.MnuCloseCurrent.LargeImage = Resources.RibbonCloseLarge;
            this.MnuCloseCurrent.Name = "mnuCloseCurrent";
            // The close-current command also runs on Ctrl+F4.
            this.MnuCloseCurrent.ShortcutKeys = Keys.F4 | Keys.Control;
            this.MnuCloseCurrent.Text = UIResources.mnuCloseCurrent;
            this.MnuCloseCurrent.Click += new EventHandler(mnuCloseCurrent_Click);

            this.MnuCloseAll.Image = Resources.RibbonCloseAllSmall;
            this.MnuCloseAll.LargeImage = Resources.RibbonCloseAllLarge;
            this.MnuCloseAll.Name = "mnuCloseAll";
            this.MnuCloseAll.Text = UIResources.mnuCloseAll;
            this.MnuCloseAll.Click += new EventHandler(mnuCloseAll_Click);

            this.sepWindowClose.Name = "sepWindowClose";
            this.sepWindowArrange.Name = "sepWindowArrange";

            this.MnuSwitchWindow.Name = "mnuSwitchWindow";
            this.MnuSwitchWindow.Image = Resources.RibbonWindowSwitchSmall;
            this.MnuSwitchWindow.LargeImage = Resources.RibbonWindowSwitchLarge;
            this.MnuSwitchWindow.Text = UIResources.mnuSwitchWindow;

            this.MnuResetLayout.Name = "mnuResetLayout";
            this.MnuResetLayout.Image = Resources.RibbonResetLayoutSmall;
            this.MnuResetLayout.LargeImage = Resources.RibbonResetLayoutLarge;
            this.MnuResetLayout.Text = UIResources.mnuResetLayout;
            this.MnuResetLayout.Click += new EventHandler(mnuResetLayout_Click);

            this.MnuChangeDataSource.Name = "mnuChangeDataSource";
            this.MnuChangeDataSource.Image = Resources.RibbonDataSourcesSmall;
            this.MnuChangeDataSource.LargeImage = Resources.RibbonDataSourcesLarge;
            this.MnuChangeDataSource.RibbonSmallImage = Resources.RibbonDataSourcesSmall;
            this.MnuChangeDataSource.RibbonLargeImage = Resources.RibbonDataSourcesLarge;
            this.MnuChangeDataSource.Text = UIResources.mnuChangeDataSource;
            this.MnuChangeDataSource.Click += new EventHandler(mnuChangeDataSource_Click);
        }

        #region Event handle

        private void MMnuRDMOSerialVaultManagerOnClick(object sender, EventArgs eventArgs)
        {
            // The using block disposes the dialog once the modal ShowDialog call returns.
            using (FrmRDMOSerialVaultManager frm = new FrmRDMOSerialVaultManager())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        private void MnuAnsiPlayerClick(object sender, EventArgs e)
        {
            // If the enterprise check fails, the handler returns without opening the player.
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            using (var frm = new FrmAnsiPlayer())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        private void MnuChangeMasterKey_Click(object sender, System.EventArgs eventArgs)
        {
            // Only XML-based data sources carry a master key. For any other data source the
            // command returns without showing a dialog.
            var dataSource = ConnectionManager.DataSource as BaseXmlConnectionDataSource;
            if (dataSource == null)
            {
                return;
            }

            using (var frm = new FrmXmlDataSourceChangeMasterKey())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    // The previous key is held in OldMasterKey only while SaveConnection runs and
                    // is set back to null right after. The order of these steps matters: set old
                    // key, set new key, save, then clear.
                    dataSource.OldMasterKey = dataSource.MasterKey;
                    dataSource.MasterKey = frm.MasterKey;
                    // When the data source does not prompt for the password, the new key is also
                    // stored as a plain string in MasterKeyPassword.
                    if (!dataSource.PromptForMasterKeyPassword)
                    {
                        dataSource.MasterKeyPassword = dataSource.MasterKey.FromSecureString();
                    }

                    dataSource.SaveConnection(null);
                    dataSource.OldMasterKey = null;
                    // After saving, the options are written and the main form's control states are
                    // refreshed, so the UI reflects the new key.
                    OptionManager.SaveOptions(false);
                    UIManager.FrmMain.SetControlStates();
                }
            }
        }

        private void MnuManagePassword_Click(object sender, EventArgs eventArgs)
        {
            // The current data source is passed to the static helper as it is, whatever its type.
            SQLiteConnectionDataSource.ManagePassword(ConnectionManager.DataSource);
        }

        private void MnuRDMOBackupExecuteOnClick(object sender, EventArgs e)
        {
            ActionManager.ExecuteBackup();
        }

        private void MnuRDMOBackupRestoreOnClick(object sender, EventArgs e)
        {
            ActionManager.ShowBackupHistory(true);
        }

        private void MnuRDMOBackupViewSubscriptionOnClick(object sender, EventArgs e)
        {
            ActionManager.ViewBackupSubscription();
        }

        private void MnuRDMOCreateAccountOnClick(object sender, EventArgs eventArgs)
        {
            ActionManager.CreateRDMOAccount();
        }

        private void MnuRDMOCustomInstallerManagerOnClick(object sender, EventArgs eventArgs)
        {
            using (FrmRDMOCustomInstallerManager frm = new FrmRDMOCustomInstallerManager())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        private void MnuRDMOCustomInstallerPackagerOnClick(object sender, EventArgs eventArgs)
        {
            using (FrmRDMOCustomInstallerPackager frm = new FrmRDMOCustomInstallerPackager())
            {
                frm.Options = OptionManager.Options;
                frm.PackagerMode = PackagerMode.RdiFile;
                frm.ExitOnFirst = false;
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        private void MnuRDMOCustomInstallerViewSubscriptionOnClick(object sender, System.EventArgs e)
        {
            ActionManager.ViewCustomInstallerSubscription();
        }

        private void MnuRDMOEditAccountOnClick(object sender, EventArgs eventArgs)
        {
            using (FrmRDMOEditAccount frm = new FrmRDMOEditAccount())
            {
                // The account info is fetched before the form is shown. If it is null, the handler
                // returns and the using block still disposes the unshown form.
                var accountInfo = RDMOManager.GetAccountInfo();
                if (accountInfo == null)
                {
                    return;
                }
                frm.LoadInControls(accountInfo);

                // Changes from the form are saved only when the dialog closes with OK.
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    frm.SaveFromControls();
                }
            }
        }

        private void MnuRDMOImportDataSourcesOnClick(object sender, EventArgs eventArgs)
        {
            RDMOManager.ImportDataSources(false, false);
        }

        private void MnuRDMOImportRegistrationOnClick(object sender, EventArgs eventArgs)
        {
            RDMOManager.ApplyUserLicense();
        }

        private void MnuRdmoBackupViewHistoryOnClick(object sender, EventArgs eventArgs)
        {
            ActionManager.ShowBackupHistory(false);
        }

        private void MnuRdmoLoginOnClick(object sender, EventArgs eventArgs)
        {
            ActionManager.RDMOLogin(RDMOLoginDialogSource.Default);
        }

        private void MnuRdmoLogoutOnClick(object sender, EventArgs eventArgs)
        {
            ActionManager.RDMOLogoff();
        }

        /// <summary>
        /// Extensions Manager command handle
        /// </summary>
        private void mnuExtensionsManager_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            using (var frm = new FrmExtensionsManager())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        private void mnuPuttyManager_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            using (FrmPuttyManager frm = new FrmPuttyManager())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        /// <summary>
        /// Session Script Tool manager command handle
        /// </summary>
        private void mnuSessionScriptToolManager_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            using (FrmSessionScriptToolManager frm = new FrmSessionScriptToolManager())
            {
                frm.ShowDialog(UIManager.OwnerForm);
            }
        }

        private void mnuWindow_DropDownOpening(object sender, EventArgs e)
        {
            // The loop removes from the end down to index 9, so the fixed entries at indexes 0 to
            // 8 stay. For example, with 12 items it removes indexes 11, 10 and 9.
            for (int i = this.MnuWindow.DropDownItems.Count - 1; i > 8; i--)
            {
                this.MnuWindow.DropDownItems.RemoveAt(i);
            }

            foreach (FrmEmbeddedContainer frm in EmbeddedViewManager.Children)
            {
                try
                {
                    // A child form disposed during this loop can throw ObjectDisposedException
                    // when its properties such as Handle are read. That one window is then
                    // skipped, and the others are still listed.
                    ToolStripAdvancedMenuItem item = new ToolStripAdvancedMenuItem(frm.Title);
                    // The Tag holds the child's window handle as a 64-bit number, taken when the
                    // menu is built.
                    item.Tag = frm.Handle.ToInt64();
                    item.Click += new EventHandler(mnuWindowChild_Click);
                    // Only the active MDI child is checked. Non-active windows get their image,
                    // and the active one shows just the check state.
                    item.Checked = (UIManager.FrmMain.ActiveMdiChild == frm);
                    if (item.Checked == false)
                    {
                        item.Image = frm.Image;
                    }
                    this.MnuWindow.DropDownItems.Add(item);
                }
                catch (ObjectDisposedException)
                {
                    // Children disposed while the menu is being built are skipped.
                }
            }
        }

        private static void SendDataSourceInformationToSupport(object sender, EventArgs e)
        {
            // The handler stops silently if the export is null or empty, so no empty message is
            // sent.
            string data = DataSourceInformationManager.Export(ConnectionManager.DataSource);

            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            byte[] html = data.ToBytes();
            List<RDMOEmailAttachment> attachments = new List<RDMOEmailAttachment>();
            // The exported text is sent as a single attachment named Information.html.
            attachments.Add(new RDMOEmailAttachment { Name = "Information.html", Bytes = html });

            // The menu caption text is used as the first argument. The thank-you message appears
            // only when SendSupportMessage returns true.
            if (RDMOManager.SendSupportMessage(UIResources.mnuMyDataSourceInfo, null, attachments))
            {
                UIManager.ShowMessage(MsgResources.YourDataSourceInformationHasBeenSentForAnalysisThankYou);
            }
        }

        private static void ViewDataSourceInformation(object sender, EventArgs e)
        {
            string data = DataSourceInformationManager.Export(ConnectionManager.DataSource);
            // A null or empty export ends the handler before any temporary file is created.
            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            // GetTempFileName creates an empty .tmp file. ChangeExtension only builds a new path,
            // for example tmpAB12.tmp becomes tmpAB12.html, and the .tmp file stays on disk.
            string tempPath = System.IO.Path.GetTempFileName();
            tempPath = System.IO.Path.ChangeExtension(tempPath, "html");

            // Encoding.UTF8 writes a byte order mark before the text, and any existing file at
            // that path is overwritten.
            System.IO.File.WriteAllText(tempPath, data, System.Text.Encoding.UTF8);

            // The browser opens the local HTML file path. The file is not deleted in this method.
            WebBrowserConnector.OpenBrowser(tempPath);
        }
        #endregion
        #endregion
    }
}
