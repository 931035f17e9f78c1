/*
 * Shows the add-ons known to AddOnManager in a grid and lets the user filter them, inspect one,
 * and install, reinstall or uninstall it. DoInitializeComponent builds the type tabs and the
 * status list, binds the grid to a local list and calls LoadData, which gives every add-on a
 * status and images through GetStatusImage or GetCustomAddOnStatusImage. When the form is shown,
 * and whenever the tab, status or search text changes, ApplyFilter runs SetFilter. SetFilter hides
 * grid rows and selects the first visible one. Entering a row sets currentAddOnInfo, and
 * RefreshAddOnDisplay then fills the details panel and picks which buttons to show. The install
 * paths write the new status onto every listed entry that shares the add-on's file, then offer to
 * restart the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Dialog form built on FrmBorder, and the single owner of the add-on list shown in its grid.
    /// </summary>
    public class FrmAddOnManager : FrmBorder
    {
        /// <summary>
        /// Rows behind bsAddOnInfo and so behind dgAddOns. LoadData refills it, and the status
        /// methods change its entries in place.
        /// </summary>
        private readonly SortableBindingList<AddOnInfo> addOnInfos = new SortableBindingList<AddOnInfo>();
        /// <summary>
        /// Add-on whose details are shown. It is set by SetFilter and dgAddOns_RowEnter and read by
        /// every button handler. It may be null before any row is entered.
        /// </summary>
        private AddOnInfo currentAddOnInfo;

        private System.ComponentModel.IContainer components;
        private Panel gbAddOns;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel tpAddOns;
        private Label lblInstallationPath;
        private LinkLabel butOpenInstallationPath;
        private Panel gbDetails;
        private PictureBox imAddOnImage;
        private DataGridView dgAddOns;
        private BindingSource bsAddOnInfo;
        private Label lblAddOnName;
        private Label lblVersion;
        private Label lblAuthor;
        private PictureBox imNew;
        private DevExpress.XtraEditors.SimpleButton butBinaries;
        private DevExpress.XtraEditors.SimpleButton butDownloadSources;
        private Label lblNewVersionAvailable;
        private Daldevel.RemoteDesktopManager.Controls.EnhancedRichTextBox txtDescription;
        private DevExpress.XtraEditors.SimpleButton butUninstallAddOn;
        private PictureBox imUpdated;
        private LinkLabel butSupportForThisAddOn;
        private TabControl tabControl;
        private ComboBox cbAddOnStatus;
        private Label lblFilter;
        private TextBox txtSearchText;
        private Label lblSearch;
        private PictureBox imAlert;
        private ToolTip toolTipAlert;
        private Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel lblEnterpriseOnly;
        private DevExpress.XtraEditors.SimpleButton butManualInstallation;
        private LinkLabel butViewChangeHistory;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public FrmAddOnManager()
        {
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        /// <summary>
        /// These controls get their text from add-on data or from the file system at run time, so
        /// they are passed to IsExcluded as the exclusion list.
        /// </summary>
        public override bool CanTranslateControl(Control control)
        {
            var exclude = new Control[] { this.tabControl, this.lblAddOnName, this.lblAuthor, this.lblVersion, this.lblNewVersionAvailable, this.butOpenInstallationPath, this.butBinaries };
            return IsExcluded(control, exclude);
        }

        /// <summary>
        /// The order of steps matters here. The tabs and status items must exist before LoadData,
        /// because ApplyFilter later reads the selected tab's Tag and the selected status index.
        /// The grid is bound before LoadData fills the list.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            
            this.CloseOnEscape = true;
            
            this.tabControl.TabPages.Clear();
            this.tabControl.TabPages.Add(UIResources.lblAll);
            this.tabControl.TabPages[0].Tag = AddOnInfo.AddOnType.All;
            this.tabControl.TabPages[0].UseVisualStyleBackColor = true;

            var values = Enum.GetValues(typeof(AddOnInfo.AddOnType));

            if (ApplicationManager.IsVault)
            {
                values = new[] { AddOnInfo.AddOnType.CredentialResolver, AddOnInfo.AddOnType.ConnectionType };
            }

            foreach (AddOnInfo.AddOnType value in values)

            {
                switch (value)
                {   
                    case AddOnInfo.AddOnType.All: continue;
                    case AddOnInfo.AddOnType.EncryptionKeyProvider: continue;
                    default:
                        var tabPage = new TabPage(AddOnInfo.GetTypeDescription(value));
                        tabPage.Tag = value;
                        tabPage.UseVisualStyleBackColor = true;
                        this.tabControl.TabPages.Add(tabPage);
                        break;
                }
            }

            this.cbAddOnStatus.Items.Add(BusinessResources.AllStatus);
            var statusValues = Enum.GetValues(typeof(AddOnInfo.AddOnStatus));

            foreach (AddOnInfo.AddOnStatus value in statusValues)
            {
                if (value != AddOnInfo.AddOnStatus.All)
                    this.cbAddOnStatus.Items.Add(AddOnInfo.GetStatusDescription(value));
            }


            this.cbAddOnStatus.SelectedIndex = 0;

            this.bsAddOnInfo.DataSource = this.addOnInfos;
            UIManager.InitializeAddOnsDataGridView(this.dgAddOns);

            this.imNew.Image = Resources.NewLabelLarge;
            this.imUpdated.Image = Resources.UpdateLabelLarge;
            this.imAlert.Image = Resources.AddOnMissingLarge;

            var installationPath = FileManager.ExecutablePath;
            this.butOpenInstallationPath.Text = Path.GetDirectoryName(installationPath);

            this.LoadData();
            this.lblNewVersionAvailable.Font = FontManager.FontCenturyGothicBold12;
            this.lblVersion.Font = FontManager.FontCenturyGothic12;
            this.lblAuthor.Font = FontManager.FontCenturyGothic12;
            this.lblAddOnName.Font = FontManager.FontCenturyGothicBold17;
            this.txtDescription.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Status for add-ons of type CustomAddOn. These are not judged by comparing versions. Only
        /// the one hard-coded ID gets a real status, from the plugin-state call. Every other custom
        /// add-on stays NotInstalled with a blank image, even when a descriptor gives it an
        /// installed version.
        /// </summary>
        private static void GetCustomAddOnStatusImage(AddOnInfo addOnInfo)
        {
            switch (addOnInfo.VersionStatus)
            {
                case AddOnInfo.AddOnVersionStatus.New: addOnInfo.NewImage = Resources.NewLabelSmall; break;
                case AddOnInfo.AddOnVersionStatus.Update: addOnInfo.NewImage = Resources.UpdateLabelSmall; break;
                default:
                    addOnInfo.NewImage = Resources.Blank;
                    break;
            }

            // Descriptors whose ID is the empty Guid never match. If several descriptors share the
            // ID, the last one's version wins.
            foreach (AddOnManager.AddOnDescriptor addOn in AddOnManager.AddOnDescriptors)
            {
                if (!(addOn.AddOnID.ToString() == Guid.Empty.ToString()))
                {
                    if (addOn.AddOnID == addOnInfo.AddOnID)
                    {
                        addOnInfo.InstalledVersion = addOn.Version;
                    }
                }
            }

            // Sets the default before the special case below, so that a plugin state not covered
            // by the switch leaves the add-on NotInstalled.
            addOnInfo.Status = AddOnInfo.AddOnStatus.NotInstalled;
            addOnInfo.StatusImage = Resources.Blank;

            if (addOnInfo.AddOnID == new Guid("390bdaab-f29b-4849-811a-fd8f590b785e"))
            {
                var keePassStatus = KeePassManager.KeePassPluginState();

                switch (keePassStatus)
                {
                    case KeePassPluginStatus.NotInstalled:
                        addOnInfo.Status = AddOnInfo.AddOnStatus.NotInstalled;
                        addOnInfo.StatusImage = Resources.Blank;
                        break;
                    case KeePassPluginStatus.Installed:
                        addOnInfo.StatusImage = Resources.InstalledSmall;
                        addOnInfo.Status = AddOnInfo.AddOnStatus.Installed;
                        // An installed plugin clears the New/Update badge. OutOfDate keeps the
                        // badge chosen by VersionStatus above.
                        addOnInfo.NewImage = Resources.Blank;
                        break;
                    case KeePassPluginStatus.OutOfDate:
                        addOnInfo.StatusImage = Resources.OutOfDateSmall;
                        addOnInfo.Status = AddOnInfo.AddOnStatus.Update;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets Status, StatusImage, NewImage and InstalledVersion for an ordinary add-on from the
        /// installed descriptor. No matching descriptor gives NotInstalled. A latest version not
        /// above the installed one gives Installed. Otherwise the add-on is marked Update.
        /// </summary>
        private static void GetStatusImage(AddOnInfo addOnInfo)
        {
            string installedVersion = string.Empty;
            foreach (AddOnManager.AddOnDescriptor addOn in AddOnManager.AddOnDescriptors)
            {
                if ((!(addOn.AddOnID.ToString() == Guid.Empty.ToString())))
                {
                    if ((addOn.AddOnID == addOnInfo.AddOnID))
                    {
                        installedVersion = addOn.Version;
                    }
                }
            }

            addOnInfo.StatusImage = Resources.Blank;

            // Badge from the catalogue's version status. It is set before the install checks, so a
            // not-installed add-on keeps it.
            switch (addOnInfo.VersionStatus)
            {
                case AddOnInfo.AddOnVersionStatus.New: addOnInfo.NewImage = Resources.NewLabelSmall; break;
                case AddOnInfo.AddOnVersionStatus.Update: addOnInfo.NewImage = Resources.UpdateLabelSmall; break;
                default:
                    addOnInfo.NewImage = Resources.Blank;
                    break;
            }

            if (string.IsNullOrEmpty(installedVersion))
            {
                addOnInfo.Status = AddOnInfo.AddOnStatus.NotInstalled;
                return;
            }

            addOnInfo.InstalledVersion = installedVersion;

            // With latest "2.1.0" and installed "2.0.5" the result is positive, so the code falls
            // through to Update. With "2.0.5" against "2.0.5" it is 0, so the add-on is Installed
            // and the badge is cleared.
            if (CompareVersions(addOnInfo.LastVersion, installedVersion) <= 0)
            {
                addOnInfo.StatusImage = Resources.InstalledSmall;
                addOnInfo.Status = AddOnInfo.AddOnStatus.Installed;
                addOnInfo.NewImage = Resources.Blank;
                return;
            }

            addOnInfo.StatusImage = Resources.OutOfDateSmall;
            addOnInfo.Status = AddOnInfo.AddOnStatus.Update;
        }

        /// <summary>
        /// Returns a negative, zero or positive value as lastVersion is lower, equal or higher. Two
        /// parseable strings compare by version parts, so "2.10" beats "2.9". If either string
        /// fails to parse, the strings are compared ordinally, character by character.
        /// </summary>
        private static int CompareVersions(string lastVersion, string installedVersion)
        {
            Version last;
            Version installed;

            if (Version.TryParse(lastVersion, out last) && Version.TryParse(installedVersion, out installed))
                return last.CompareTo(installed);

            return string.CompareOrdinal(lastVersion, installedVersion);
        }

        /// <summary>
        /// The selected tab's Tag holds the AddOnType set in DoInitializeComponent. The combo index
        /// is cast straight to AddOnStatus, so the item order must follow the enum's numeric
        /// values, with the "all" entry at 0.
        /// </summary>
        private void ApplyFilter()
        {
            SetFilter((AddOnInfo.AddOnType)this.tabControl.SelectedTab.Tag, (AddOnInfo.AddOnStatus)this.cbAddOnStatus.SelectedIndex);
        }

        /// <summary>
        /// Resets the details panel to an empty state and hides every action button except
        /// uninstall, which SetFilter hides before it calls this method.
        /// </summary>
        private void ClearDisplay()
        {
            this.imAddOnImage.ImageLocation = null;
            this.imAddOnImage.Image = ImageManager.ApplicationLarge;
            this.lblAddOnName.Text = string.Empty;
            this.lblAuthor.Text = UIResources.lblByWithSpace;
            this.lblVersion.Text = string.Empty;
            this.lblNewVersionAvailable.Visible = false;
            this.txtDescription.Text = string.Empty;
            this.butViewChangeHistory.Visible = false;
            this.butDownloadSources.Visible = false;
            this.butBinaries.Visible = false;
            this.butManualInstallation.Visible = false;
            this.imNew.Visible = false;
            this.imUpdated.Visible = false;
            this.imAlert.Visible = false;
        }

        /// <summary>
        /// One file can carry several add-ons, so the dialog lists every entry whose FileName
        /// matches, ignoring case. It switches between singular and plural wording. InstallAddOn
        /// stops when this returns true, so the result is the negation of the confirmation answer.
        /// </summary>
        private bool ConfirmInstall(AddOnInfo addOnInfo, bool uninstallation)
        {
            var addOnToUninstall = new List<string>();

            foreach (var addonInfoItem in this.addOnInfos)
            {
                if (addonInfoItem.FileName.ToUpper() == addOnInfo.FileName.ToUpper())
                    addOnToUninstall.Add(addonInfoItem.Name);
            }

            string message;

            if (addOnToUninstall.Count == 1)
            {
                if (uninstallation)
                    message = string.Format(MsgResources.YoureAboutToUninstallThisAddOnX, Environment.NewLine);
                else
                    message = string.Format(MsgResources.YoureAboutToInstallThisAddOnX, Environment.NewLine);
            }
            else
            {
                if (uninstallation)
                    message = string.Format(MsgResources.YoureAboutToUninstallThoseAddOnsX, Environment.NewLine);
                else
                    message = string.Format(MsgResources.YoureAboutToInstallThoseAddOnsX, Environment.NewLine);
            }

            foreach (var addOn in addOnToUninstall)
            {
                message += Environment.NewLine + "  - " + addOn;
            }

            message = message + Environment.NewLine + Environment.NewLine + MsgResources.DoYouReallyWantToDoIt;

            return !UIManager.ShowConfirmationMessage(message);
        }

        /// <summary>
        /// The first filter runs here, not in DoInitializeComponent, so that the grid rows exist
        /// when SetFilter walks them. Focus then goes to the search box.
        /// </summary>
        private void FrmAddOnManager_Shown(object sender, EventArgs e)
        {
            this.ApplyFilter();
            this.txtSearchText.Select();
        }

        /// <summary>
        /// Installs the add-on, or uninstalls it when uninstall is true. It stops silently if the
        /// user declines or if AddOnManager.InstallAddOn returns false.
        /// </summary>
        private void InstallAddOn(AddOnInfo addOnInfo, bool uninstall = false)
        {
            if (this.ConfirmInstall(addOnInfo, uninstall))
                return;

            if (!AddOnManager.InstallAddOn(addOnInfo.AddOnID, uninstall))
                return;

            AddOnInfo.AddOnStatus status;
            Image image;

            if (uninstall)
            {
                status = AddOnInfo.AddOnStatus.Uninstalled;
                image = Resources.StatusDeletedSmall;
            }
            else
            {
                status = AddOnInfo.AddOnStatus.Installed;
                image = Resources.InstalledSmall;
            }



            // Every entry shipped in the same file changes together, which matches the list shown
            // by ConfirmInstall.
            foreach (AddOnInfo a in this.addOnInfos)
            {
                if (a.FileName.ToUpper() == addOnInfo.FileName.ToUpper())
                {
                    a.Status = status;
                    a.StatusImage = image;
                }
            }

            this.RefreshAddOnDisplay();
            this.dgAddOns.Refresh();
            string mess;

            if (uninstall)
                mess = MsgResources.AddOnUninstalledAutomaticalyApplicationNeedRestart;
            else
                mess = MsgResources.AddOnInstalledAutomaticalyApplicationNeedRestart;


            // Accepting closes the form and restarts the application. Declining only shows the
            // message that the change applies after a restart.
            if (UIManager.ShowOKCancelConfirmationMessage(mess))
            {
                this.Close();
                ApplicationManager.RestartApplication();
            }
                     
            else
            {
                UIManager.ShowMessage(MsgResources.ModificationsWillOnlyAppliedAfterApplicationRestart);
            }
        }

        /// <summary>
        /// Only the hard-coded ID is handled. Any other custom add-on leaves success false and
        /// nothing happens. The install call is told whether the plugin is out of date, and it runs
        /// only after an installation path has been confirmed.
        /// </summary>
        private void InstallCustomAddOn(AddOnInfo addOnInfo, bool uninstall = false)
        {
            bool success = false;

            if (addOnInfo.AddOnID == new Guid("390bdaab-f29b-4849-811a-fd8f590b785e"))
            {
                
                if (!AddOnServices.EnsureConfiguredInstallationPath(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName))
                    return;
                var currentKeePassStatus = KeePassManager.KeePassPluginState();

                success = KeePassManager.InstallKeePassPluginPartA(currentKeePassStatus == KeePassPluginStatus.OutOfDate);
            }

            if (success)
            {
                AddOnInfo.AddOnStatus status;
                Image image;

                if (uninstall)
                {
                    status = AddOnInfo.AddOnStatus.Uninstalled;
                    image = Resources.StatusDeletedSmall;
                }
                else
                {
                    status = AddOnInfo.AddOnStatus.Installed;
                    image = Resources.InstalledSmall;
                }

                
                foreach (AddOnInfo a in this.addOnInfos)
                {
                    if (a.FileName.ToUpper() == addOnInfo.FileName.ToUpper())
                    {
                        a.Status = status;
                        a.StatusImage = image;
                    }
                }

                this.RefreshAddOnDisplay();
                this.dgAddOns.Refresh();
                UIManager.ShowMessage(MsgResources.PluginHasBeenInstalledSuccessfully);
            }
        }

        /// <summary>
        /// Asks AddOnManager to reload, then rebuilds the local list from the same AddOnInfo
        /// objects. A null source leaves the grid empty. Entries typed All or EncryptionKeyProvider
        /// are skipped, which matches the tabs, since neither type gets one.
        /// </summary>
        private void LoadData()
        {
            AddOnManager.RefreshAddOnInfos();

            addOnInfos.Clear();

            if (AddOnManager.AddOnInfos == null)
                return;

            foreach (AddOnInfo addon in AddOnManager.AddOnInfos)
            {
                if (addon.Type != AddOnInfo.AddOnType.All && addon.Type != AddOnInfo.AddOnType.EncryptionKeyProvider)
                {
                    // Affichage spécial pour les CustomAddOn
                    if (addon.Type == AddOnInfo.AddOnType.CustomAddOn)
                    {
                        GetCustomAddOnStatusImage(addon);
                    }
                    else
                    {
                        GetStatusImage(addon);
                    }

                    addOnInfos.Add(addon);
                }
            }
        }

        /// <summary>
        /// Fills the details panel from currentAddOnInfo, or clears it when that is null.
        /// </summary>
        private void RefreshAddOnDisplay()
        {
            if (this.currentAddOnInfo == null)
            {
                ClearDisplay();
                return;
            }

            this.imAddOnImage.ImageLocation = currentAddOnInfo.ImageLargeUrl;
            this.lblAddOnName.Text = currentAddOnInfo.Name;

            // Authors already ending in "Inc." skip the trailing dot so that it is not doubled.
            if (this.currentAddOnInfo.Author.ToUpper().Contains("INC."))
                this.lblAuthor.Text = UIResources.lblByWithSpace + this.currentAddOnInfo.Author;
            else
                this.lblAuthor.Text = UIResources.lblByWithSpace + this.currentAddOnInfo.Author + UIResources.lblDot;


            this.lblVersion.Text = BusinessResources.CharV + this.currentAddOnInfo.LastVersion;

            if (this.currentAddOnInfo.Status == AddOnInfo.AddOnStatus.Update)
            {
                // The placeholder gets the installed version and the date of the latest version in
                // yyyy-MM-dd form.
                this.lblNewVersionAvailable.Text = string.Format(UIResources.lblNewVersionAvailableSince, this.currentAddOnInfo.InstalledVersion, this.currentAddOnInfo.LastVersionDate.ToString("yyyy-MM-dd"));
                this.lblNewVersionAvailable.Visible = true;
            }
            else
            {
                this.lblNewVersionAvailable.Visible = false;
            }


            this.txtDescription.Text = currentAddOnInfo.Description;
            this.butViewChangeHistory.Visible = !string.IsNullOrEmpty(this.currentAddOnInfo.ChangeHistory);


            // The main button's caption follows the status. Install, reinstall and update are
            // offered only when a binaries URL exists, and uninstall appears only for Installed or
            // Update.
            if (string.IsNullOrEmpty(currentAddOnInfo.BinairiesUrl) && string.IsNullOrEmpty(currentAddOnInfo.WebSiteUrl))
            {
                this.butBinaries.Visible = false;
                this.butUninstallAddOn.Visible = false;
            }
            else
            {
                this.butBinaries.Visible = true;
                this.butUninstallAddOn.Visible = false;

                if (!string.IsNullOrEmpty(currentAddOnInfo.BinairiesUrl))
                {
                    switch (currentAddOnInfo.Status)
                    {
                        case AddOnInfo.AddOnStatus.NotInstalled:
                            this.butBinaries.Text = UIResources.butInstallAddOn; break;
                        case AddOnInfo.AddOnStatus.Installed:
                            this.butBinaries.Text = UIResources.butReInstallAddOn;
                            this.butUninstallAddOn.Visible = true;
                            break;
                        case AddOnInfo.AddOnStatus.Update:
                            this.butBinaries.Text = UIResources.butInstallAddOnUpdate;
                            this.butUninstallAddOn.Visible = true;
                            break;
                        default:
                            this.butBinaries.Visible = false;
                            break;
                    }
                }
                else if (!string.IsNullOrEmpty(currentAddOnInfo.WebSiteUrl))
                {
                    this.butBinaries.Text = UIResources.butDownloadFromWebsite;
                }
                else
                {
                    this.butBinaries.Text = UIResources.butDownloadBinairies;
                }
            }

            this.butDownloadSources.Visible = !string.IsNullOrEmpty(currentAddOnInfo.SourcesUrl);
            // This overrides every butBinaries visibility set above, so the final rule is simply
            // "shown unless Uninstalled". Manual installation follows the same rule.
            this.butBinaries.Visible = currentAddOnInfo.Status != AddOnInfo.AddOnStatus.Uninstalled;
            this.butManualInstallation.Visible = butBinaries.Visible;

            this.imNew.Visible = currentAddOnInfo.VersionStatus == AddOnInfo.AddOnVersionStatus.New;
            this.imUpdated.Visible = currentAddOnInfo.VersionStatus == AddOnInfo.AddOnVersionStatus.Update;
            // The alert icon appears when AddOnManager reports the add-on's file as a duplicate.
            this.imAlert.Visible = AddOnManager.CheckForDuplicateAddOn(currentAddOnInfo.FileName);
            lblEnterpriseOnly.Visible = currentAddOnInfo.IsEnterpriseOnly;

            //Gestion des customAddOn
            if (currentAddOnInfo.Type == AddOnInfo.AddOnType.CustomAddOn)
            {
                this.butUninstallAddOn.Visible = false;
                this.butDownloadSources.Visible = false;
                this.butManualInstallation.Visible = false;
            }
        }

        /// <summary>
        /// Hides every row that fails the type, status or search filter. Search is a
        /// case-insensitive substring match on Name. The first visible row becomes the current
        /// add-on. CurrentCell is cleared first because a DataGridView cannot hide the row holding
        /// the current cell.
        /// </summary>
        private void SetFilter(AddOnInfo.AddOnType addOnType, AddOnInfo.AddOnStatus addOnStatus)
        {
            bool currentAddOnIsNotDefined = true;
            this.butBinaries.Visible = false;
            this.butDownloadSources.Visible = false;
            this.butUninstallAddOn.Visible = false;
            this.dgAddOns.CurrentCell = null;

            bool matchInAddOnFound = false;

            for (int i = 0; i < this.dgAddOns.Rows.Count; i++)
            {
                AddOnInfo addOn = this.dgAddOns.Rows[i].DataBoundItem as AddOnInfo;
                if (addOn != null)
                {
                    bool addOnTypeFilterIsOk = addOnType == AddOnInfo.AddOnType.All || addOnType == addOn.Type;

                    //Filters for Vault
                    if (ApplicationManager.IsVault)
                    {
                        if (addOnType == AddOnInfo.AddOnType.All && (addOn.Type == AddOnInfo.AddOnType.ConnectionType || addOn.Type == AddOnInfo.AddOnType.CredentialResolver))
                        {
                            addOnTypeFilterIsOk = true; ;
                        } 
                        else if (addOnType == AddOnInfo.AddOnType.ConnectionType && addOn.Type == AddOnInfo.AddOnType.ConnectionType)
                        {
                            addOnTypeFilterIsOk = true;
                        }
                        else if (addOnType == AddOnInfo.AddOnType.CredentialResolver && addOn.Type == AddOnInfo.AddOnType.CredentialResolver)
                        {
                            addOnTypeFilterIsOk = true;
                        }
                        else
                        {
                            addOnTypeFilterIsOk = false;
                        }
                    }

                    bool addOnStatusFilterIsOk = addOnStatus == AddOnInfo.AddOnStatus.All || addOnStatus == addOn.Status;
                    bool filterSearchIsOk = string.IsNullOrEmpty(this.txtSearchText.Text) || addOn.Name.ToUpper().Contains(this.txtSearchText.Text.ToUpper());

                    bool rowFilterIsOk = addOnTypeFilterIsOk && addOnStatusFilterIsOk && filterSearchIsOk;


                    this.dgAddOns.Rows[i].Visible = rowFilterIsOk;

                    if (rowFilterIsOk)
                        matchInAddOnFound = true;


                    // Only the first visible row is selected and displayed, and the flag stops
                    // later rows from replacing it.
                    if (currentAddOnIsNotDefined && this.dgAddOns.Rows[i].Visible)
                    {
                        this.currentAddOnInfo = this.dgAddOns.Rows[i].DataBoundItem as AddOnInfo;
                        this.dgAddOns.Rows[i].Selected = true;
                        this.RefreshAddOnDisplay();
                        currentAddOnIsNotDefined = false;
                    }
                }
            }

            // If no row passes, the details are cleared. currentAddOnInfo keeps its previous
            // value.
            if (!matchInAddOnFound)
                this.ClearDisplay();
        }

        /// <summary>
        /// Opens the manual-install dialog with the binaries URL, or with the website URL when
        /// there is no binaries URL. It also passes the shown name and installation folder. It
        /// returns when neither URL is set.
        /// </summary>
        private void ShowManualInstall()
       {
            if (currentAddOnInfo == null)
                return;

            if (string.IsNullOrEmpty(currentAddOnInfo.BinairiesUrl) && string.IsNullOrEmpty(currentAddOnInfo.WebSiteUrl))
                return;

            string zipUrl;

            if (string.IsNullOrEmpty(currentAddOnInfo.BinairiesUrl))
                zipUrl = currentAddOnInfo.WebSiteUrl;
            else
                zipUrl = currentAddOnInfo.BinairiesUrl;

            using (var frm = new FrmAddOnManualInstallationMessage())
            {
                frm.AddOnName = this.lblAddOnName.Text;
                frm.InstallationPath = this.butOpenInstallationPath.Text;
                frm.ZipUrl = zipUrl;
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// With a binaries URL, the add-on is installed automatically, through the custom path for
        /// CustomAddOn entries. With only a website URL, the manual-install dialog opens instead.
        /// </summary>
        private void butBinaries_Click(object sender, EventArgs e)
        {
            if (this.currentAddOnInfo == null)
                return;

            if (string.IsNullOrEmpty(currentAddOnInfo.BinairiesUrl) && string.IsNullOrEmpty(currentAddOnInfo.WebSiteUrl))
                return;

            if (!string.IsNullOrEmpty(currentAddOnInfo.BinairiesUrl))
            {
                if (this.currentAddOnInfo.Type == AddOnInfo.AddOnType.CustomAddOn)
                    this.InstallCustomAddOn(this.currentAddOnInfo, false);
                else
                    this.InstallAddOn(this.currentAddOnInfo, false);
            }
            else
            {
                ShowManualInstall();
            }
        }

        private void butManual_Click(object sender, EventArgs e)
        {
            ShowManualInstall();
        }

        private void butSources_Click(object sender, EventArgs e)
        {
            if (this.currentAddOnInfo == null)
                return;

            if (string.IsNullOrEmpty(currentAddOnInfo.SourcesUrl))
                return;

            TrackingManager.OpenUrl(currentAddOnInfo.SourcesUrl);
        }

        /// <summary>
        /// Uses the same path as install with uninstall set to true, so the confirmation and
        /// restart messages use the uninstall wording.
        /// </summary>
        private void butUninstall_Click(object sender, EventArgs e)
        {
            this.InstallAddOn(this.currentAddOnInfo, true);
        }
      
        private void butViewChangeHistory_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.currentAddOnInfo.ChangeHistory))
            {
                using (FrmChangeHistoryViewer fm = new FrmChangeHistoryViewer(this.currentAddOnInfo.ChangeHistory)) { fm.ShowDialog(); }
            }
        }

        /// <summary>
        /// Also fires when SetFilter selects the first visible row, so the details always follow
        /// the row the grid has entered.
        /// </summary>
        private void dgAddOns_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.currentAddOnInfo = this.dgAddOns.Rows[e.RowIndex].DataBoundItem as AddOnInfo;
            this.RefreshAddOnDisplay();
        }
 
        private void lblDescription_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            TrackingManager.OpenUrl(e.LinkText);
        }

        /// <summary>
        /// The link's text is the executable's folder, set in DoInitializeComponent, and starting
        /// it as a process opens that folder.
        /// </summary>
        private void lblOpenInstallationPath_Click(object sender, EventArgs e)
        {
            var linkButton = sender as LinkLabel;
            if (linkButton == null)
                return;
            
            System.Diagnostics.Process.Start(linkButton.Text);
        }

        private void lblSupportLink_Click(object sender, EventArgs e)
        {
            var linkButton = sender as LinkLabel;
            if (linkButton == null || this.currentAddOnInfo == null)
                return;

            if (string.IsNullOrEmpty(currentAddOnInfo.SupportUrl))
                return;

            TrackingManager.OpenUrl(currentAddOnInfo.SupportUrl);
        }

        /// <summary>
        /// The tab control, the status combo and the search box all use this handler, so any change
        /// re-runs the filter.
        /// </summary>
        private void tcAddOnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ApplyFilter();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the grid's RowEnter, the three filter inputs, the button
        /// clicks and the form's Shown event to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddOnManager));
            this.bsAddOnInfo = new BindingSource();
            this.toolTipAlert = new ToolTip();
            this.imAlert = new PictureBox();
            this.imNew = new PictureBox();
            this.imUpdated = new PictureBox();
            this.dgAddOns = new DataGridView();
            this.tpAddOns = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.gbAddOns = new Panel();
            this.lblSearch = new Label();
            this.txtSearchText = new TextBox();
            this.cbAddOnStatus = new ComboBox();
            this.lblFilter = new Label();
            this.gbDetails = new Panel();
            this.butViewChangeHistory = new LinkLabel();
            this.lblEnterpriseOnly = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
            this.butSupportForThisAddOn = new LinkLabel();
            this.txtDescription = new Daldevel.RemoteDesktopManager.Controls.EnhancedRichTextBox();
            this.lblNewVersionAvailable = new Label();
            this.butDownloadSources = new DevExpress.XtraEditors.SimpleButton();
            this.lblVersion = new Label();
            this.lblAuthor = new Label();
            this.lblAddOnName = new Label();
            this.imAddOnImage = new PictureBox();
            this.butManualInstallation = new DevExpress.XtraEditors.SimpleButton();
            this.butBinaries = new DevExpress.XtraEditors.SimpleButton();
            this.butUninstallAddOn = new DevExpress.XtraEditors.SimpleButton();
            this.butOpenInstallationPath = new LinkLabel();
            this.lblInstallationPath = new Label();
            this.tabControl = new TabControl();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddOnInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imUpdated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAddOns)).BeginInit();
            this.tpAddOns.SuspendLayout();
            this.gbAddOns.SuspendLayout();
            this.gbDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imAddOnImage)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipAlert
            // 
            this.toolTipAlert.IsBalloon = true;
            // 
            // imAlert
            // 
            this.imAlert.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.imAlert.ImageLocation = MsgResources._;
            this.imAlert.Location = new Point(726, 79);
            this.imAlert.Name = "imAlert";
            this.imAlert.Size = new Size(32, 32);
            this.imAlert.SizeMode = PictureBoxSizeMode.AutoSize;
            this.imAlert.TabIndex = 43;
            this.imAlert.TabStop = false;
            this.toolTipAlert.SetToolTip(this.imAlert, "The DLL of this Add-on is both in\r\nlocal application and installation folder.\r\nYou must delete the copy in the installation folder.");
            this.imAlert.Visible = false;
            // 
            // imNew
            // 
            this.imNew.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.imNew.ImageLocation = MsgResources._;
            this.imNew.Location = new Point(726, 17);
            this.imNew.Name = "imNew";
            this.imNew.Size = new Size(32, 32);
            this.imNew.SizeMode = PictureBoxSizeMode.AutoSize;
            this.imNew.TabIndex = 10;
            this.imNew.TabStop = false;
            this.toolTipAlert.SetToolTip(this.imNew, "This Add-on is a new one !!!");
            this.imNew.Visible = false;
            // 
            // imUpdated
            // 
            this.imUpdated.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.imUpdated.ImageLocation = MsgResources._;
            this.imUpdated.Location = new Point(726, 17);
            this.imUpdated.Name = "imUpdated";
            this.imUpdated.Size = new Size(32, 32);
            this.imUpdated.SizeMode = PictureBoxSizeMode.AutoSize;
            this.imUpdated.TabIndex = 40;
            this.imUpdated.TabStop = false;
            this.toolTipAlert.SetToolTip(this.imUpdated, "A new version of this Add-on is avalable !!!");
            this.imUpdated.Visible = false;
            // 
            // dgAddOns
            // 
            this.dgAddOns.AllowUserToAddRows = false;
            this.dgAddOns.AllowUserToDeleteRows = false;
            this.dgAddOns.AllowUserToResizeRows = false;
            this.dgAddOns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgAddOns.AutoGenerateColumns = false;
            this.dgAddOns.BackgroundColor = SystemColors.Window;
            this.dgAddOns.BorderStyle = BorderStyle.None;
            this.dgAddOns.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgAddOns.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAddOns.DataSource = this.bsAddOnInfo;
            this.dgAddOns.Location = new Point(16, 322);
            this.dgAddOns.Name = "dgAddOns";
            this.dgAddOns.ReadOnly = true;
            this.dgAddOns.RowHeadersVisible = false;
            this.dgAddOns.RowTemplate.Height = 18;
            this.dgAddOns.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgAddOns.Size = new Size(754, 208);
            this.dgAddOns.TabIndex = 1;
            this.dgAddOns.RowEnter += new DataGridViewCellEventHandler(this.dgAddOns_RowEnter);
            // 
            // tpAddOns
            // 
            this.tpAddOns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tpAddOns.BackColor = SystemColors.ControlLightLight;
            this.tpAddOns.Controls.Add(this.gbAddOns);
            this.tpAddOns.Location = new Point(4, 64);
            this.tpAddOns.Name = "tpAddOns";
            this.tpAddOns.Padding = new Padding(3);
            this.tpAddOns.Size = new Size(775, 493);
            this.tpAddOns.TabIndex = 1;
            this.tpAddOns.Text = "Add-ons";
            // 
            // gbAddOns
            // 
            this.gbAddOns.BackColor = Color.Transparent;
            this.gbAddOns.Controls.Add(this.lblSearch);
            this.gbAddOns.Controls.Add(this.txtSearchText);
            this.gbAddOns.Controls.Add(this.cbAddOnStatus);
            this.gbAddOns.Controls.Add(this.lblFilter);
            this.gbAddOns.Controls.Add(this.gbDetails);
            this.gbAddOns.Controls.Add(this.butOpenInstallationPath);
            this.gbAddOns.Controls.Add(this.lblInstallationPath);
            this.gbAddOns.Controls.Add(this.tabControl);
            this.gbAddOns.Dock = DockStyle.Fill;
            this.gbAddOns.Location = new Point(3, 3);
            this.gbAddOns.Name = "gbAddOns";
            this.gbAddOns.Size = new Size(769, 487);
            this.gbAddOns.TabIndex = 0;
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new Point(211, 200);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(40, 13);
            this.lblSearch.TabIndex = 4;
            this.lblSearch.Text = "Search";
            // 
            // txtSearchText
            // 
            this.txtSearchText.Location = new Point(293, 196);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new Size(131, 21);
            this.txtSearchText.TabIndex = 1;
            this.txtSearchText.TextChanged += new EventHandler(this.tcAddOnType_SelectedIndexChanged);
            // 
            // cbAddOnStatus
            // 
            this.cbAddOnStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAddOnStatus.FormattingEnabled = true;
            this.cbAddOnStatus.Location = new Point(63, 196);
            this.cbAddOnStatus.Name = "cbAddOnStatus";
            this.cbAddOnStatus.Size = new Size(121, 21);
            this.cbAddOnStatus.TabIndex = 2;
            this.cbAddOnStatus.Tag = "[Value]";
            this.cbAddOnStatus.SelectedIndexChanged += new EventHandler(this.tcAddOnType_SelectedIndexChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new Point(11, 200);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new Size(31, 13);
            this.lblFilter.TabIndex = 3;
            this.lblFilter.Text = "Filter";
            // 
            // gbDetails
            // 
            this.gbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbDetails.BackColor = Color.Transparent;
            this.gbDetails.Controls.Add(this.butViewChangeHistory);
            this.gbDetails.Controls.Add(this.lblEnterpriseOnly);
            this.gbDetails.Controls.Add(this.imAlert);
            this.gbDetails.Controls.Add(this.butSupportForThisAddOn);
            this.gbDetails.Controls.Add(this.txtDescription);
            this.gbDetails.Controls.Add(this.lblNewVersionAvailable);
            this.gbDetails.Controls.Add(this.butDownloadSources);
            this.gbDetails.Controls.Add(this.lblVersion);
            this.gbDetails.Controls.Add(this.lblAuthor);
            this.gbDetails.Controls.Add(this.lblAddOnName);
            this.gbDetails.Controls.Add(this.imAddOnImage);
            this.gbDetails.Controls.Add(this.imNew);
            this.gbDetails.Controls.Add(this.imUpdated);
            this.gbDetails.Controls.Add(this.butManualInstallation);
            this.gbDetails.Controls.Add(this.butBinaries);
            this.gbDetails.Controls.Add(this.butUninstallAddOn);
            this.gbDetails.Location = new Point(-1, -1);
            this.gbDetails.Name = "gbDetails";
            this.gbDetails.Size = new Size(771, 186);
            this.gbDetails.TabIndex = 0;
            this.gbDetails.Text = "Details";
            // 
            // butViewChangeHistory
            // 
            this.butViewChangeHistory.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butViewChangeHistory.AutoSize = true;
            this.butViewChangeHistory.Location = new Point(478, 26);
            this.butViewChangeHistory.Name = "butViewChangeHistory";
            this.butViewChangeHistory.Size = new Size(103, 13);
            this.butViewChangeHistory.TabIndex = 46;
            this.butViewChangeHistory.TabStop = true;
            this.butViewChangeHistory.Text = "View change history";
            this.butViewChangeHistory.VisitedLinkColor = Color.Blue;
            this.butViewChangeHistory.Click += new EventHandler(this.butViewChangeHistory_Click);
            // 
            // lblEnterpriseOnly
            // 
            this.lblEnterpriseOnly.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblEnterpriseOnly.AutoSize = true;
            this.lblEnterpriseOnly.ForeColor = Color.Red;
            this.lblEnterpriseOnly.Location = new Point(475, 45);
            this.lblEnterpriseOnly.Mode = Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel.EnterpriseLabelMode.Default;
            this.lblEnterpriseOnly.Name = "lblEnterpriseOnly";
            this.lblEnterpriseOnly.Size = new Size(191, 13);
            this.lblEnterpriseOnly.TabIndex = 44;
            this.lblEnterpriseOnly.Text = "Only available in the Enterprise Edition";
            // 
            // butSupportForThisAddOn
            // 
            this.butSupportForThisAddOn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butSupportForThisAddOn.AutoSize = true;
            this.butSupportForThisAddOn.Location = new Point(478, 8);
            this.butSupportForThisAddOn.Name = "butSupportForThisAddOn";
            this.butSupportForThisAddOn.Size = new Size(122, 13);
            this.butSupportForThisAddOn.TabIndex = 4;
            this.butSupportForThisAddOn.TabStop = true;
            this.butSupportForThisAddOn.Text = "Support for this Add-On";
            this.butSupportForThisAddOn.VisitedLinkColor = Color.Blue;
            this.butSupportForThisAddOn.Click += new EventHandler(this.lblSupportLink_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsTab = true;
            this.txtDescription.Location = new Point(63, 74);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new Size(624, 69);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.Text = resources.GetString("txtDescription.Text");
            this.txtDescription.LinkClicked += new LinkClickedEventHandler(this.lblDescription_LinkClicked);
            // 
            // lblNewVersionAvailable
            // 
            this.lblNewVersionAvailable.ForeColor = Color.Red;
            this.lblNewVersionAvailable.Location = new Point(130, 55);
            this.lblNewVersionAvailable.Name = "lblNewVersionAvailable";
            this.lblNewVersionAvailable.Size = new Size(557, 17);
            this.lblNewVersionAvailable.TabIndex = 3;
            this.lblNewVersionAvailable.Text = "lblNewVersionAvailable";
            // 
            // butDownloadSources
            // 
            this.butDownloadSources.Location = new Point(537, 150);
            this.butDownloadSources.Name = "butDownloadSources";
            this.butDownloadSources.Size = new Size(152, 23);
            this.butDownloadSources.TabIndex = 7;
            this.butDownloadSources.Text = "Download Sources";
            this.butDownloadSources.Click += new EventHandler(this.butSources_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = Color.Black;
            this.lblVersion.Location = new Point(60, 55);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(52, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "lblVersion";
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.ForeColor = Color.Black;
            this.lblAuthor.Location = new Point(60, 31);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new Size(50, 13);
            this.lblAuthor.TabIndex = 1;
            this.lblAuthor.Text = "lblAuthor";
            // 
            // lblAddOnName
            // 
            this.lblAddOnName.AutoSize = true;
            this.lblAddOnName.ForeColor = Color.Black;
            this.lblAddOnName.Location = new Point(60, 8);
            this.lblAddOnName.Name = "lblAddOnName";
            this.lblAddOnName.Size = new Size(77, 13);
            this.lblAddOnName.TabIndex = 0;
            this.lblAddOnName.Text = "lblAddOnName";
            // 
            // imAddOnImage
            // 
            this.imAddOnImage.ImageLocation = "http://addons.example/Images/addon/SampleLarge.png";
            this.imAddOnImage.Location = new Point(11, 20);
            this.imAddOnImage.Name = "imAddOnImage";
            this.imAddOnImage.Size = new Size(32, 32);
            this.imAddOnImage.SizeMode = PictureBoxSizeMode.AutoSize;
            this.imAddOnImage.TabIndex = 0;
            this.imAddOnImage.TabStop = false;
            // 
            // butManualInstallation
            // 
            this.butManualInstallation.Location = new Point(379, 150);
            this.butManualInstallation.Name = "butManualInstallation";
            this.butManualInstallation.Size = new Size(152, 23);
            this.butManualInstallation.TabIndex = 45;
            this.butManualInstallation.Text = "Manual Installation";
            this.butManualInstallation.Click += new EventHandler(this.butManual_Click);
            // 
            // butBinaries
            // 
            this.butBinaries.Location = new Point(63, 150);
            this.butBinaries.Name = "butBinaries";
            this.butBinaries.Size = new Size(152, 23);
            this.butBinaries.TabIndex = 6;
            this.butBinaries.Text = "butBinaries";
            this.butBinaries.Click += new EventHandler(this.butBinaries_Click);
            // 
            // butUninstallAddOn
            // 
            this.butUninstallAddOn.Location = new Point(221, 150);
            this.butUninstallAddOn.Name = "butUninstallAddOn";
            this.butUninstallAddOn.Size = new Size(152, 23);
            this.butUninstallAddOn.TabIndex = 8;
            this.butUninstallAddOn.Text = "Uninstall AddOn";
            this.butUninstallAddOn.Click += new EventHandler(this.butUninstall_Click);
            // 
            // butOpenInstallationPath
            // 
            this.butOpenInstallationPath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butOpenInstallationPath.AutoSize = true;
            this.butOpenInstallationPath.Location = new Point(150, 470);
            this.butOpenInstallationPath.Name = "butOpenInstallationPath";
            this.butOpenInstallationPath.Size = new Size(114, 13);
            this.butOpenInstallationPath.TabIndex = 2;
            this.butOpenInstallationPath.TabStop = true;
            this.butOpenInstallationPath.Text = "http://vendor.example";
            this.butOpenInstallationPath.VisitedLinkColor = Color.Blue;
            this.butOpenInstallationPath.Click += new EventHandler(this.lblOpenInstallationPath_Click);
            // 
            // lblInstallationPath
            // 
            this.lblInstallationPath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblInstallationPath.AutoSize = true;
            this.lblInstallationPath.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInstallationPath.Location = new Point(3, 470);
            this.lblInstallationPath.Name = "lblInstallationPath";
            this.lblInstallationPath.Size = new Size(111, 13);
            this.lblInstallationPath.TabIndex = 1;
            this.lblInstallationPath.Text = "Installation folder:";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl.Location = new Point(3, 225);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(766, 243);
            this.tabControl.TabIndex = 5;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tcAddOnType_SelectedIndexChanged);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Resources.DashboardAddOnManagerLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(784, 61);
            this.freWizardHeader.SubTitle = MsgResources._;
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Add-On Manager";
            // 
            // FrmAddOnManager
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.dgAddOns);
            this.Controls.Add(this.tpAddOns);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(800, 600);
            this.Name = "FrmAddOnManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Shown += new EventHandler(this.FrmAddOnManager_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bsAddOnInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imUpdated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAddOns)).EndInit();
            this.tpAddOns.ResumeLayout(false);
            this.gbAddOns.ResumeLayout(false);
            this.gbAddOns.PerformLayout();
            this.gbDetails.ResumeLayout(false);
            this.gbDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imAddOnImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
