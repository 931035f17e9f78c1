/*
 * Shows the language-resource add-ons in a grid and lets the user install, reinstall or uninstall
 * the selected one. At start-up the add-on list is refreshed, each language add-on gets its status
 * worked out against the installed languages, and the add-on is added to a list bound to the grid.
 * Entering a grid row sets the current add-on, and the detail panel is redrawn from that one
 * field. Installing or uninstalling updates the matching list entries, saves the add-on's language
 * as the current option and offers to restart the application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmLanguageManager : FrmBorder
    {
        /// <summary>
        /// Backing list for the grid, reached through bsAddOnInfo; it only ever holds add-ons of
        /// type LanguageResource.
        /// </summary>
        private readonly SortableBindingList<AddOnInfo> addOnInfos = new SortableBindingList<AddOnInfo>();

        /// <summary>
        /// Add-on of the grid row last entered, or null when that row has no AddOnInfo; every
        /// detail and button handler reads it.
        /// </summary>
        private AddOnInfo currentAddOnInfo;

        public FrmLanguageManager()
        {
        }

        public override bool CanTranslateControl(Control control)
        {
            Control[] excludeControl = {
                this.lblAddOnName, 
                this.lblAuthor, 
                this.lblVersion,
                this.lblNewVersionAvailable,
                this.butBinaries
            };
            // The five labels and the button listed above hold add-on data set at run time, so
            // they are passed to IsExcluded rather than translated.
            return IsExcluded(control, excludeControl);
        }

        /// <summary>
        /// InitializeComponent must run before the binding source and grid are touched, since it
        /// creates them. If the add-on list is null, the method returns early and the detail labels
        /// keep their designer fonts.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();
            this.CloseOnEscape = true;

            this.bsAddOnInfo.DataSource = this.addOnInfos;
            UIManager.InitializeLanguageAddOnsDataGridView(this.dgAddOns);

            this.imNew.Image = Resources.NewLabelLarge;
            this.imUpdated.Image = Resources.UpdateLabelLarge;
            this.imAutoInstall.Image = Resources.AutoInstallLarge;

            AddOnManager.RefreshAddOnInfos();
            if (AddOnManager.AddOnInfos == null)
            {
                return;
            }

            foreach (AddOnInfo addOnInfo in AddOnManager.AddOnInfos)
            {
                if (addOnInfo.Type == AddOnInfo.AddOnType.LanguageResource)
                {
                    GetStatusImage(addOnInfo);
                    this.addOnInfos.Add(addOnInfo);
                }
            }

            this.lblNewVersionAvailable.Font = FontManager.FontCenturyGothicBold12;
            this.lblVersion.Font = FontManager.FontCenturyGothic12;
            this.lblAuthor.Font = FontManager.FontCenturyGothic12;
            this.lblAddOnName.Font = FontManager.FontCenturyGothicBold17;
        }

        /// <summary>
        /// Sets Status, StatusImage, NewImage and InstalledVersion on the add-on from the installed
        /// languages and its version status.
        /// </summary>
        private static void GetStatusImage(AddOnInfo addOnInfo)
        {
            var installedVersion = string.Empty;

            // Culture names are compared lower-cased and empty names are skipped; with no break,
            // the last matching language sets the installed version.
            foreach (var languageInfo in LocalizationManager.LanguageInfos)
            {
                if (!(languageInfo.CultureName == string.Empty) && languageInfo.CultureName.ToLower() == addOnInfo.LanguageID.ToLower())
                {
                    installedVersion = languageInfo.Version;
                }
            }

            // Blank is the default status image for the case where no installed version is found.
            addOnInfo.StatusImage = Resources.Blank;

            switch (addOnInfo.VersionStatus)
            {
                case AddOnInfo.AddOnVersionStatus.NewAddOn:
                    addOnInfo.NewImage = Resources.NewLabelSmall;
                    break;
                case AddOnInfo.AddOnVersionStatus.UpdatedAddOn:
                    addOnInfo.NewImage = Resources.UpdateLabelSmall;
                    break;
                default:
                    addOnInfo.NewImage = Resources.Blank;
                    break;
            }

            // When the language is not installed, the add-on is marked CannotOpen and keeps the
            // new or updated tag chosen above.
            if (string.IsNullOrEmpty(installedVersion))
            {
                addOnInfo.Status = AddOnInfo.AddOnStatus.CannotOpen;
                return;
            }

            addOnInfo.InstalledVersion = installedVersion;
            // The versions are compared as ordinal strings: LastVersion "1.2" against installed
            // "1.2" gives 0, which counts as Installed; "1.3" against "1.2" is greater, so
            // execution falls through to MustUpdate.
            if (string.CompareOrdinal(addOnInfo.LastVersion, installedVersion) <= 0)
            {
                addOnInfo.StatusImage = Resources.InstalledSmall;
                addOnInfo.Status = AddOnInfo.AddOnStatus.Installed;
                // An up-to-date add-on loses its new or updated tag.
                addOnInfo.NewImage = Resources.Blank;
                return;
            }

            addOnInfo.StatusImage = Resources.OutOfDateSmall;
            addOnInfo.Status = AddOnInfo.AddOnStatus.MustUpdate;
        }
     
        /// <summary>
        /// Resets the detail panel to its empty state, with the application image and only the "by"
        /// prefix shown.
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
            this.butBinaries.Visible = false;
            this.imNew.Visible = false;
            this.imUpdated.Visible = false;
            this.imAutoInstall.Visible = false;
        }

        private bool ConfirmInstall(AddOnInfo addOnInfo, bool uninstallation)
        {
            string msg;
            if (uninstallation)
            {
                msg = string.Format(MsgResources.YoureAboutToUninstallThisAddOnX, Environment.NewLine);
            }
            else
            {
                msg = string.Format(MsgResources.YoureAboutToInstallThisAddOnX, Environment.NewLine);
            }

            msg = msg + Environment.NewLine + "  - " + addOnInfo.Name;
            msg = msg + Environment.NewLine + Environment.NewLine + MsgResources.DoYouReallyWantToDoIt;

            // Returns the inverse of the confirmation result, and InstallAddOn stops when this
            // method returns true.
            return !UIManager.ShowConfirmationMessage(msg);
        }

        private void InstallAddOn(AddOnInfo addOnInfo, bool uninstall = false)
        {
            if (ConfirmInstall(addOnInfo, uninstall))
            {
                return;
            }

            // Stops without touching any status when the manager reports that the install or
            // uninstall failed.
            if (!AddOnManager.InstallLanguageAddOn(addOnInfo.LanguageID, uninstall))
            {
                return;
            }

            AddOnInfo.AddOnStatus status;
            Image statusImage;

            if (uninstall)
            {
                status = AddOnInfo.AddOnStatus.Uninstalled;
                statusImage = Resources.StatusDeletedSmall;
            }
            else
            {
                status = AddOnInfo.AddOnStatus.Installed;
                statusImage = Resources.InstalledSmall;
            }

            // Every list entry whose file name matches, ignoring case, gets the new status, so
            // duplicates of the same add-on all show it.
            foreach (AddOnInfo addOnInfoX in this.addOnInfos)
            {
                if (addOnInfoX.FileName.ToUpper() == addOnInfo.FileName.ToUpper())
                {
                    addOnInfoX.Status = status;
                    addOnInfoX.StatusImage = statusImage;
                }
            }

            // Redraws the detail panel and repaints the grid so that the changed status and image
            // show at once.
            RefreshAddOnDisplay();
            this.dgAddOns.Refresh();

            
            {
                string msg;
                if (uninstall)
                {
                    msg = MsgResources.AddOnUninstalledAutomaticalyApplicationNeedRestart;
                }
                else
                {
                    msg = MsgResources.AddOnInstalledAutomaticalyApplicationNeedRestart;
                }

                // The add-on's language is saved as the current language on both install and
                // uninstall, before the restart prompt.
                OptionManager.Options.CurrentLanguage =
                    LocalizationManager.CreateCultureInfo(addOnInfo.LanguageID).Name;
                OptionManager.SaveOptions(false);

                // If the user accepts, the application restarts and the method returns. Otherwise
                // the user is only told that the changes apply after a restart.
                if (UIManager.ShowOKCancelConfirmationMessage(msg))
                {
                    ApplicationManager.RestartApplication();
                    return;
                }

                UIManager.ShowMessage(MsgResources.ModificationsWillOnlyAppliedAfterApplicationRestart);
            }
        }

        /// <summary>
        /// Fills the detail panel from currentAddOnInfo, or clears it when that is null.
        /// </summary>
        private void RefreshAddOnDisplay()
        {
            if (this.currentAddOnInfo == null)
            {
                ClearDisplay();
                return;
            }

            
            this.imAddOnImage.ImageLocation = this.currentAddOnInfo.ImageLargeUrl;
            this.lblAddOnName.Text = this.currentAddOnInfo.Name;

            // An author name that already ends a company name with "INC." gets no extra trailing
            // dot, so "X Inc." shows as the by-prefix plus "X Inc.", not "X Inc..".
            if (this.currentAddOnInfo.Author.ToUpper().Contains("INC."))
            {
                this.lblAuthor.Text = UIResources.lblByWithSpace + this.currentAddOnInfo.Author;
            }
            else
            {
                this.lblAuthor.Text = UIResources.lblByWithSpace + this.currentAddOnInfo.Author + UIResources.lblDot;
            }

            this.lblVersion.Text = BusinessResources.CharV + this.currentAddOnInfo.LastVersion;

            if (this.currentAddOnInfo.Status == AddOnInfo.AddOnStatus.MustUpdate)
            {
                // The label text is built from the installed version and the latest version's
                // date, formatted as yyyy-MM-dd.
                this.lblNewVersionAvailable.Text = string.Format(UIResources.lblNewVersionAvailableSince, this.currentAddOnInfo.InstalledVersion, this.currentAddOnInfo.LastVersionDate.ToString("yyyy-MM-dd"));
                this.lblNewVersionAvailable.Visible = true;
            }
            else
            {
                this.lblNewVersionAvailable.Visible = false;
            }

            this.txtDescription.Text = this.currentAddOnInfo.Description;

            if (string.IsNullOrEmpty(this.currentAddOnInfo.BinairiesUrl) &&
                string.IsNullOrEmpty(this.currentAddOnInfo.WebSiteUrl))
            {
                this.butBinaries.Visible = false;
                this.butUninstallAddOn.Visible = false;
            }
            else
            {
                this.butBinaries.Visible = true;
                this.butUninstallAddOn.Visible = false;

                if (!string.IsNullOrEmpty(this.currentAddOnInfo.BinairiesUrl))
                {
                    switch (this.currentAddOnInfo.Status)
                    {
                        case AddOnInfo.AddOnStatus.CannotOpen:
                            this.butBinaries.Visible = true;
                            this.butBinaries.Text = UIResources.butInstallAddOn;
                            break;
                        case AddOnInfo.AddOnStatus.Installed:
                            this.butBinaries.Text = UIResources.butReInstallAddOn;
                            this.butUninstallAddOn.Visible = false;
                            break;
                        case AddOnInfo.AddOnStatus.MustUpdate:
                            this.butBinaries.Text = UIResources.butInstallAddOnUpdate;
                            this.butUninstallAddOn.Visible = false;
                            break;
                        default:
                            this.butUninstallAddOn.Visible = false;
                            break;
                    }
                }
                else if (!string.IsNullOrEmpty(this.currentAddOnInfo.WebSiteUrl))
                {
                    this.butBinaries.Text = UIResources.butDownloadFromWebsite;
                }
                else
                {
                    this.butBinaries.Text = UIResources.butDownloadBinairies;
                }
            }

            // This overrides every visibility set above: the binaries button ends up visible only
            // for CannotOpen add-ons, that is, add-ons not yet installed.
            this.butBinaries.Visible = this.currentAddOnInfo.Status == AddOnInfo.AddOnStatus.CannotOpen;
            this.imNew.Visible = this.currentAddOnInfo.VersionStatus == AddOnInfo.AddOnVersionStatus.NewAddOn;
            this.imUpdated.Visible = this.currentAddOnInfo.VersionStatus == AddOnInfo.AddOnVersionStatus.UpdatedAddOn;
            // The auto-install icon is shown for every selected add-on.
            this.imAutoInstall.Visible = true;
        }

        private void butBinaries_Click(object sender, EventArgs e)
        {
            if (this.currentAddOnInfo == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(this.currentAddOnInfo.BinairiesUrl) &&
                string.IsNullOrEmpty(this.currentAddOnInfo.WebSiteUrl))
            {
                return;
            }

            // Only an add-on with a binaries URL is installed; one with just a website URL does
            // nothing here.
            if (! string.IsNullOrEmpty(this.currentAddOnInfo.BinairiesUrl))
            {
                InstallAddOn(this.currentAddOnInfo);
            }
        }

        private void butUninstall_Click(object sender, EventArgs e)
        {
            InstallAddOn(this.currentAddOnInfo, true);
        }

        private void dgAddOns_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A row whose bound item is not an AddOnInfo leaves currentAddOnInfo null, and the
            // panel is cleared.
            this.currentAddOnInfo = this.dgAddOns.Rows[e.RowIndex].DataBoundItem as AddOnInfo;

            RefreshAddOnDisplay();
        }

        private void lblDescription_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri uri;
            // Only absolute http, https or mailto links in the description are passed to
            // Process.Start; any other link text is ignored.
            if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri))
            {
                return;
            }

            if (uri.Scheme != Uri.UriSchemeHttp &&
                uri.Scheme != Uri.UriSchemeHttps &&
                uri.Scheme != Uri.UriSchemeMailto)
            {
                return;
            }

            Process.Start(uri.AbsoluteUri);
        }

        private void lblSupportLink_Click(object sender, EventArgs e)
        {
            var link = sender as LinkLabel;

            // The handler expects a LinkLabel sender and a selected add-on with a support URL;
            // otherwise it does nothing.
            if ((link == null) || (this.currentAddOnInfo == null))
            {
                return;
            }
            
            if (string.IsNullOrEmpty(this.currentAddOnInfo.SupportUrl))
            {
                return;
            }

            TrackingManager.OpenUrl(this.currentAddOnInfo.SupportUrl);

        }
    }
}
