/*
 * Builds a filter-options menu inside a context menu supplied by the caller, and keeps that menu
 * in step with the shared flags in OptionManager.Options. Initialize places the readonly item
 * fields into a tree and wires every click handler. The tree has a flat list of field toggles plus
 * contact-information, type and search-options submenus. SetControlStates copies the current flags
 * into the items' Checked states, and sets Visible by application mode and Enabled by edition.
 * Each click handler flips one flag and then calls Refresh. Refresh reapplies the main window's
 * filter and refreshes the view, but the checkmarks only change the next time SetControlStates
 * runs.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers {
    /// <summary>
    /// Holds no data of its own apart from the menu items. All filter state lives in
    /// OptionManager.Options, so two instances would read and write the same flags.
    /// </summary>
    public class FilterMenuManager {
        /// <summary>
        /// Call this once per instance. A second call would subscribe every Click handler again, so
        /// one click would flip its flag twice and leave it unchanged. The items live in this
        /// object's fields, and adding them to another menu later would move them out of this one.
        /// </summary>
        public void Initialize(ContextMenuStrip contextMenu) {
            // The array order is the order shown in the context menu. The field toggles come
            // first, then the separator, the type submenu and the search-options submenu.
            contextMenu.Items.AddRange(new ToolStripItem[] {
                this.mnuIncludeGroupInFilter, this.mnuIncludeTypeInFilter, this.mnuIncludeHostInFilter,
                this.mnuIncludeUserNameInFilter, this.mnuIncludeDomainInFilter, this.mnuIncludeDescriptionInFilter,
                this.mnuIncludeKeywordsInFilter, this.mnuIncludeInformationNotesInFilter,
                this.mnuIncludeContactReferenceInFilter, this.mnuIncludeSubConnectionsInFilter, this.mnuIncludeContactInformationInFilter, this.sepShow, this.mnuType, mnuSearchOptions
            });
            // Name is the key that ToolStripItemCollection uses for Find and for its string
            // indexer. Text comes from the UIResources resource strings, so the visible label can
            // follow the UI culture while the Name stays fixed.
            this.mnuIncludeGroupInFilter.Name = "mnuIncludeGroupInFilter";
            this.mnuIncludeGroupInFilter.Text = UIResources.mnuIncludeGroupInFilter;
            this.mnuIncludeGroupInFilter.Click += this.mnuIncludeGroupInFilter_Click;
            this.mnuIncludeTypeInFilter.Name = "mnuIncludeTypeInFilter";
            this.mnuIncludeTypeInFilter.Text = UIResources.mnuIncludeTypeInFilter;
            this.mnuIncludeTypeInFilter.Click += this.mnuIncludeTypeInFilter_Click;
            this.mnuIncludeHostInFilter.Name = "mnuIncludeHostInFilter";
            this.mnuIncludeHostInFilter.Text = UIResources.mnuIncludeHostInFilter;
            this.mnuIncludeHostInFilter.Click += this.mnuIncludeHostInFilter_Click;
            this.mnuIncludeDescriptionInFilter.Name = "mnuIncludeDescriptionInFilter";
            this.mnuIncludeDescriptionInFilter.Text = UIResources.mnuIncludeDescriptionInFilter;
            this.mnuIncludeDescriptionInFilter.Click += this.mnuIncludeDescriptionInFilter_Click;
            this.mnuIncludeKeywordsInFilter.Name = "mnuIncludeKeywordsInFilter";
            this.mnuIncludeKeywordsInFilter.Text = UIResources.mnuIncludeKeywordsInFilter;
            this.mnuIncludeKeywordsInFilter.Click += this.mnuIncludeKeywordsInFilter_Click;
            this.mnuIncludeInformationNotesInFilter.Name = "mnuIncludeInformationNotesInFilter";
            this.mnuIncludeInformationNotesInFilter.Text = UIResources.mnuIncludeInformationNotesInFilter;
            this.mnuIncludeInformationNotesInFilter.Click += this.mnuIncludeInformationNotesInFilter_Click;

            // The contact-information item only opens a submenu. It gets no Click handler here and
            // no Checked state in SetControlStates, so each contact field is toggled by one of its
            // children.
            this.mnuIncludeContactInformationInFilter.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuIncludeContactNameInFilter, this.mnuIncludeCustomerNumberInFilter, this.mnuIncludeCompanyInFilter, this.mnuIncludeEmailInFilter, this.mnuIncludePhoneInFilter, this.mnuIncludeCellInFilter, this.mnuIncludeWorkPhoneInFilter, this.mnuIncludeFaxInFilter, mnuIncludeAddressInFilter, this.mnuIncludeCityInFilter, this.mnuIncludeStateInFilter, this.mnuIncludeCountryInFilter, this.mnuIncludeZipCodeInFilter
            });
            this.mnuIncludeContactInformationInFilter.Name = "mnuIncludeContactInformationInFilter";
            this.mnuIncludeContactInformationInFilter.Text = UIResources.mnuIncludeContactInformationInFilter;

            this.mnuIncludeContactNameInFilter.Name = "mnuIncludeContactNameInFilter";
            this.mnuIncludeContactNameInFilter.Text = UIResources.mnuIncludeContactNameInFilter;
            this.mnuIncludeContactNameInFilter.Click += this.mnuIncludeContactNameInFilter_Click;

            this.mnuIncludeContactReferenceInFilter.Name = "mnuIncludeContactReferenceInFilter";
            this.mnuIncludeContactReferenceInFilter.Text = UIResources.mnuIncludeContactReferenceInFilter;
            this.mnuIncludeContactReferenceInFilter.Click += this.mnuIncludeContactReferenceInFilter_Click;

            // This item is registered under the key "mnuIncludeCustomerIdInFilter", not under its
            // field name, so any lookup by name has to use that string.
            this.mnuIncludeCustomerNumberInFilter.Name = "mnuIncludeCustomerIdInFilter";
            this.mnuIncludeCustomerNumberInFilter.Text = UIResources.mnuIncludeCustomerNumberInFilter;
            this.mnuIncludeCustomerNumberInFilter.Click += this.mnuIncludeCustomerNumberInFilter_Click;

            this.mnuIncludeCompanyInFilter.Name = "mnuIncludeCompanyInFilter";
            this.mnuIncludeCompanyInFilter.Text = UIResources.mnuIncludeCompanyInFilter;
            this.mnuIncludeCompanyInFilter.Click += this.mnuIncludeCompanyInFilter_Click;

            this.mnuIncludeCountryInFilter.Name = "mnuIncludeCountryInFilter";
            this.mnuIncludeCountryInFilter.Text = UIResources.mnuIncludeCountryInFilter;
            this.mnuIncludeCountryInFilter.Click += this.mnuIncludeCountryInFilter_Click;

            // Address, city, country and the other contact fields below sit only in the
            // contact-information submenu, not in the top-level list.
            this.mnuIncludeAddressInFilter.Name = "mnuIncludeAddressInFilter";
            this.mnuIncludeAddressInFilter.Text = UIResources.mnuIncludeAddressInFilter;
            this.mnuIncludeAddressInFilter.Click += this.mnuIncludeAddressInFilter_Click;

            this.mnuIncludeCityInFilter.Name = "mnuIncludeCityInFilter";
            this.mnuIncludeCityInFilter.Text = UIResources.mnuIncludeCityInFilter;
            this.mnuIncludeCityInFilter.Click += this.mnuIncludeCityInFilter_Click;

            // User name and domain are top-level toggles. Unlike host, they are not hidden outside
            // Remote Desktop Manager mode.
            this.mnuIncludeUserNameInFilter.Name = "mnuIncludeUserNameInFilter";
            this.mnuIncludeUserNameInFilter.Text = UIResources.mnuIncludeUserNameInFilter;
            this.mnuIncludeUserNameInFilter.Click += this.mnuIncludeUserNameInFilter_Click;

            this.mnuIncludeDomainInFilter.Name = "mnuIncludeDomainInFilter";
            this.mnuIncludeDomainInFilter.Text = UIResources.mnuIncludeDomainInFilter;
            this.mnuIncludeDomainInFilter.Click += this.mnuIncludeDomainInFilter_Click;

            this.mnuIncludeEmailInFilter.Name = "mnuIncludeEmailInFilter";
            this.mnuIncludeEmailInFilter.Text = UIResources.mnuIncludeEmailInFilter;
            this.mnuIncludeEmailInFilter.Click += this.mnuIncludeEmailInFilter_Click;

            this.mnuIncludeFaxInFilter.Name = "mnuIncludeFaxInFilter";
            this.mnuIncludeFaxInFilter.Text = UIResources.mnuIncludeFaxInFilter;
            this.mnuIncludeFaxInFilter.Click += this.mnuIncludeFaxInFilter_Click;

            this.mnuIncludePhoneInFilter.Name = "mnuIncludePhoneInFilter";
            this.mnuIncludePhoneInFilter.Text = UIResources.mnuIncludePhoneInFilter;
            this.mnuIncludePhoneInFilter.Click += this.mnuIncludePhoneInFilter_Click;

            this.mnuIncludeWorkPhoneInFilter.Name = "mnuIncludeWorkPhoneInFilter";
            this.mnuIncludeWorkPhoneInFilter.Text = UIResources.mnuIncludeWorkPhoneInFilter;
            this.mnuIncludeWorkPhoneInFilter.Click += this.mnuIncludeWorkPhoneInFilter_Click;

            this.mnuIncludeCellInFilter.Name = "mnuIncludeWorkPhoneInFilter";
            this.mnuIncludeCellInFilter.Text = UIResources.mnuIncludeCellInFilter;
            this.mnuIncludeCellInFilter.Click += this.mnuIncludeCellInFilter_Click;

            this.mnuIncludeStateInFilter.Name = "mnuIncludeStateInFilter";
            this.mnuIncludeStateInFilter.Text = UIResources.mnuIncludeStateInFilter;
            this.mnuIncludeStateInFilter.Click += this.mnuIncludeStateInFilter_Click;

            this.mnuIncludeZipCodeInFilter.Name = "mnuIncludeZipCodeInFilter";
            this.mnuIncludeZipCodeInFilter.Text = UIResources.mnuIncludeZipCodeInFilter;
            this.mnuIncludeZipCodeInFilter.Click += this.mnuIncludeZipCodeInFilter_Click;

            // The separator has no text. Its visibility is set in SetControlStates, from the same
            // mode check that hides the type-related items.
            this.sepShow.Name = "sepShow";
            // The type submenu holds the toggles that decide which kinds of entry the filter lets
            // through. Their handlers ask for a forced refresh.
            this.mnuType.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuIncludeSessionsInFilter, this.mnuIncludeDataEntryInFilter, this.mnuIncludeContactsInFilter,
                this.mnuIncludeDocumentsInFilter, this.mnuIncludeCredentialsInFilter, this.mnuIncludeVPNInFilter,
                this.mnuIncludeSessionToolsInFilter, this.mnuIncludeSyncInFilter
            });
            // The type submenu item itself gets no Click handler, so clicking it only opens its
            // drop-down.
            this.mnuType.Name = "mnuType";
            this.mnuType.Text = UIResources.mnuType;
            // Sessions, sync, contacts, documents, VPN, data entry, credentials and session tools
            // follow the same Name, Text and Click pattern. Their wiring order does not affect the
            // order shown, which was fixed by the AddRange above.
            this.mnuIncludeSessionsInFilter.Name = "mnuIncludeSessionsInFilter";
            this.mnuIncludeSessionsInFilter.Text = UIResources.mnuIncludeSessionsInFilter;
            this.mnuIncludeSessionsInFilter.Click += this.mnuIncludeSessionsInFilter_Click;
            this.mnuIncludeSyncInFilter.Name = "mnuIncludeSyncInFilter";
            this.mnuIncludeSyncInFilter.Text = UIResources.mnuIncludeSyncInFilter;
            this.mnuIncludeSyncInFilter.Click += this.mnuIncludeSyncInFilter_Click;
            this.mnuIncludeContactsInFilter.Name = "mnuIncludeContactsInFilter";
            this.mnuIncludeContactsInFilter.Text = UIResources.mnuIncludeContactsInFilter;
            this.mnuIncludeContactsInFilter.Click += this.mnuIncludeContactsInFilter_Click;
            this.mnuIncludeDocumentsInFilter.Name = "mnuIncludeDocumentsInFilter";
            this.mnuIncludeDocumentsInFilter.Text = UIResources.mnuIncludeDocumentsInFilter;
            this.mnuIncludeDocumentsInFilter.Click += this.mnuIncludeDocumentsInFilter_Click;
            this.mnuIncludeVPNInFilter.Name = "mnuIncludeVPNInFilter";
            this.mnuIncludeVPNInFilter.Text = UIResources.mnuIncludeVPNInFilter;
            this.mnuIncludeVPNInFilter.Click += this.mnuIncludeVPNInFilter_Click;
            this.mnuIncludeDataEntryInFilter.Name = "mnuIncludeDataEntryInFilter";
            this.mnuIncludeDataEntryInFilter.Text = UIResources.mnuIncludeDataEntryInFilter;
            this.mnuIncludeDataEntryInFilter.Click += this.mnuIncludeDataEntryInFilter_Click;
            this.mnuIncludeCredentialsInFilter.Name = "mnuIncludeCredentialsInFilter";
            this.mnuIncludeCredentialsInFilter.Text = UIResources.mnuIncludeCredentialsInFilter;
            this.mnuIncludeCredentialsInFilter.Click += this.mnuIncludeCredentialsInFilter_Click;
            this.mnuIncludeSessionToolsInFilter.Name = "mnuIncludeSessionToolsInFilter";
            this.mnuIncludeSessionToolsInFilter.Text = UIResources.mnuIncludeSessionToolsInFilter;
            this.mnuIncludeSessionToolsInFilter.Click += this.mnuIncludeSessionToolsInFilter_Click;
            this.sepFavorites.Name = "toolStripSeparator2";
            // The search-options submenu groups the options that change how matching works rather
            // than which field is searched: case sensitivity, favorites only, sub connections and
            // shortcuts.
            this.mnuSearchOptions.DropDownItems.AddRange(new ToolStripItem[] { this.mnuCaseSensitiveFilter, this.mnuIncludeOnlyFavoritesInFilter, this.mnuIncludeSubConnectionsInFilter, this.mnuIncludeShortcuts });
            this.mnuSearchOptions.Name = "mnuSearchOptions";
            this.mnuSearchOptions.Text = UIResources.mnuSearchOptions;
            this.mnuCaseSensitiveFilter.Name = "mnuCaseSensitiveFilter";
            // The Text resource key here is mnuCaseSensitive, not the field name, so a renamed
            // resource must match this key.
            this.mnuCaseSensitiveFilter.Text = UIResources.mnuCaseSensitive;
            this.mnuCaseSensitiveFilter.Click += this.mnuCaseSensitiveFilter_Click;
            this.mnuIncludeOnlyFavoritesInFilter.Name = "mnuIncludeOnlyFavoritesInFilter";
            this.mnuIncludeOnlyFavoritesInFilter.Text = UIResources.mnuIncludeOnlyFavoritesInFilter;
            this.mnuIncludeOnlyFavoritesInFilter.Click += this.mnuIncludeOnlyFavoritesInFilter_Click;
            this.mnuIncludeSubConnectionsInFilter.Name = "mnuIncludeSubConnectionsInFilter";
            this.mnuIncludeSubConnectionsInFilter.Text = UIResources.mnuIncludeSubConnectionsInFilter;
            this.mnuIncludeSubConnectionsInFilter.Click += this.mnuIncludeSubConnectionsInFilter_Click;
            // The shortcuts item is registered as "mnuIncludeShortCutInFilter", and its handler is
            // named without the usual underscore. Both names must be used as written when
            // searching or rewiring.
            this.mnuIncludeShortcuts.Name = "mnuIncludeShortCutInFilter";
            this.mnuIncludeShortcuts.Text = UIResources.mnuIncludeShortcuts;
            this.mnuIncludeShortcuts.Click += this.mnuIncludeShortcutsClick;
        }

        /// <summary>
        /// Reads every flag again on each call and wires no handlers, so it can run any number of
        /// times, before or after Initialize. CheckOnClick is never set, so WinForms does not
        /// toggle a checkmark on click. The checks only catch up with the flags when this method
        /// runs again, for example before the menu opens.
        /// </summary>
        public void SetControlStates() {
            // Visible follows the application mode, but Checked is still set for hidden items. If
            // the mode changes, they show the current flag as soon as they reappear.
            this.mnuIncludeSessionsInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            this.mnuIncludeSessionsInFilter.Checked = OptionManager.Options.IncludeSessionsInFilter;
            this.mnuIncludeDocumentsInFilter.Checked = OptionManager.Options.IncludeDocumentsInFilter;
            // Enabled follows the edition. A disabled item cannot raise Click, so its flag cannot
            // be flipped from this menu outside the enterprise edition.
            this.mnuIncludeDocumentsInFilter.Enabled = RegistrationManager.IsEnterpriseEdition;
            this.mnuIncludeContactsInFilter.Checked = OptionManager.Options.IncludeContactsInFilter;
            this.mnuIncludeDocumentsInFilter.Enabled = RegistrationManager.IsEnterpriseEdition;
            this.mnuIncludeCredentialsInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            // Checked is masked by the edition here. With IncludeCredentialsInFilter true in a
            // non-enterprise edition, the item shows unchecked and greyed out, while the stored
            // flag stays true.
            this.mnuIncludeCredentialsInFilter.Checked = OptionManager.Options.IncludeCredentialsInFilter && RegistrationManager.IsEnterpriseEdition;
            this.mnuIncludeCredentialsInFilter.Enabled = RegistrationManager.IsEnterpriseEdition;
            this.mnuIncludeSessionToolsInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            // Session tools use the same mask. The checkmark appears only when both the flag and
            // the enterprise edition are true.
            this.mnuIncludeSessionToolsInFilter.Checked = OptionManager.Options.IncludeSessionToolsInFilter && RegistrationManager.IsEnterpriseEdition;
            this.mnuIncludeSessionToolsInFilter.Enabled = RegistrationManager.IsEnterpriseEdition;
            this.mnuIncludeDataEntryInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            // Data entry is disabled outside the enterprise edition but is not masked. With the
            // flag true, it shows checked and greyed out, unlike credentials and session tools.
            this.mnuIncludeDataEntryInFilter.Enabled = RegistrationManager.IsEnterpriseEdition;
            this.mnuIncludeDataEntryInFilter.Checked = OptionManager.Options.IncludeDataEntryInFilter;
            this.mnuIncludeShortcuts.Visible = ApplicationManager.IsRemoteDesktopManager;
            // Shortcuts follow the data-entry pattern: hidden by mode, disabled by edition, and
            // checked straight from the flag.
            this.mnuIncludeShortcuts.Enabled = RegistrationManager.IsEnterpriseEdition;
            this.mnuIncludeShortcuts.Checked = OptionManager.Options.IncludeShortcutsInFilter;
            // VPN and sync are hidden outside Remote Desktop Manager mode but are never disabled
            // by edition.
            this.mnuIncludeVPNInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            this.mnuIncludeVPNInFilter.Checked = OptionManager.Options.IncludeVPNInFilter;
            this.mnuIncludeSyncInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            this.mnuIncludeSyncInFilter.Checked = OptionManager.Options.IncludeSyncInFilter;
            // Sub connections are hidden by mode only, and their checkmark comes straight from the
            // flag.
            this.mnuIncludeSubConnectionsInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            this.mnuIncludeSubConnectionsInFilter.Checked = OptionManager.Options.IncludeSubConnectionsInFilter;
            this.mnuIncludeDescriptionInFilter.Checked = OptionManager.Options.IncludeDescriptionInFilter;
            // Host and contact reference are the only field toggles hidden by mode. The remaining
            // field toggles below are always visible and always enabled.
            this.mnuIncludeHostInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            this.mnuIncludeHostInFilter.Checked = OptionManager.Options.IncludeHostInFilter;
            this.mnuIncludeContactReferenceInFilter.Visible = ApplicationManager.IsRemoteDesktopManager;
            this.mnuIncludeContactReferenceInFilter.Checked = OptionManager.Options.IncludeContactReferenceInFilter;
            // The keywords item reads IncludeKeywordInFilter, singular, as does its handler.
            this.mnuIncludeKeywordsInFilter.Checked = OptionManager.Options.IncludeKeywordInFilter;
            this.mnuIncludeInformationNotesInFilter.Checked = OptionManager.Options.IncludeInformationNotesInFilter;
            this.mnuIncludeUserNameInFilter.Checked = OptionManager.Options.IncludeUserNameInFilter;
            this.mnuIncludeDomainInFilter.Checked = OptionManager.Options.IncludeDomainInFilter;
            this.mnuIncludeGroupInFilter.Checked = OptionManager.Options.IncludeGroupInFilter;
            this.mnuIncludeTypeInFilter.Checked = OptionManager.Options.IncludeTypeInFilter;
            this.mnuCaseSensitiveFilter.Checked = OptionManager.Options.CaseSensitiveFilter;
            // The favorites-only item is bound to IncludeOnlyFavoriteOnlyInFilter, and the same
            // property is flipped in its handler.
            this.mnuIncludeOnlyFavoritesInFilter.Checked = OptionManager.Options.IncludeOnlyFavoriteOnlyInFilter;
            // The contact-information children are set one by one, because their parent submenu
            // carries no Checked state of its own.
            this.mnuIncludeContactNameInFilter.Checked = OptionManager.Options.IncludeContactNameInFilter;
            this.mnuIncludeCustomerNumberInFilter.Checked = OptionManager.Options.IncludeCustomerNumberInFilter;
            this.mnuIncludeCompanyInFilter.Checked = OptionManager.Options.IncludeCompanyInFilter;
            this.mnuIncludeCountryInFilter.Checked = OptionManager.Options.IncludeCountryInFilter;
            this.mnuIncludeAddressInFilter.Checked = OptionManager.Options.IncludeAddressInFilter;
            this.mnuIncludeCityInFilter.Checked = OptionManager.Options.IncludeCityInFilter;
            this.mnuIncludeEmailInFilter.Checked = OptionManager.Options.IncludeEmailInFilter;
            this.mnuIncludeFaxInFilter.Checked = OptionManager.Options.IncludeFaxInFilter;
            this.mnuIncludePhoneInFilter.Checked = OptionManager.Options.IncludePhoneInFilter;
            this.mnuIncludeCellInFilter.Checked = OptionManager.Options.IncludeCellInFilter;
            this.mnuIncludeWorkPhoneInFilter.Checked = OptionManager.Options.IncludeWorkPhoneInFilter;
            this.mnuIncludeStateInFilter.Checked = OptionManager.Options.IncludeStateInFilter;
            this.mnuIncludeZipCodeInFilter.Checked = OptionManager.Options.IncludeZipCodeInFilter;

            // The separator is hidden together with the type-related items when not in Remote
            // Desktop Manager mode.
            this.sepShow.Visible = ApplicationManager.IsRemoteDesktopManager;
        }

        /// <summary>
        /// Shared tail of every click handler. It applies the main window's filter first and then
        /// refreshes the view, passing both flags through unchanged. With the defaults, checkOnline
        /// and forceRefresh are both false.
        /// </summary>
        private void Refresh(bool checkOnline = false, bool forceRefresh = false) {
            UIManager.FrmMain.ApplyFilter();
            UIManager.RefreshView(checkOnline, forceRefresh);
        }

        /// <summary>
        /// Flips case sensitivity and redraws with a plain refresh. Like every handler, it changes
        /// the flag before refreshing, so the refresh runs with the new value.
        /// </summary>
        private void mnuCaseSensitiveFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.CaseSensitiveFilter = !OptionManager.Options.CaseSensitiveFilter;
            this.Refresh();
        }

        /// <summary>
        /// Flips whether the address field takes part in matching. A plain refresh is used, as with
        /// the other contact-field toggles.
        /// </summary>
        private void mnuIncludeAddressInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeAddressInFilter = !OptionManager.Options.IncludeAddressInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Each field toggle works the same way: the flag is inverted, so two clicks restore the
        /// original value. The menu's checkmark stays as it was until SetControlStates runs.
        /// </summary>
        private void mnuIncludeCellInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeCellInFilter = !OptionManager.Options.IncludeCellInFilter;
            this.Refresh();
        }

        private void mnuIncludeCityInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeCityInFilter = !OptionManager.Options.IncludeCityInFilter;
            this.Refresh();
        }

        private void mnuIncludeCompanyInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeCompanyInFilter = !OptionManager.Options.IncludeCompanyInFilter;
            this.Refresh();
        }

        private void mnuIncludeContactNameInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeContactNameInFilter = !OptionManager.Options.IncludeContactNameInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Contact reference can only be clicked in Remote Desktop Manager mode, because
        /// SetControlStates hides it otherwise.
        /// </summary>
        private void mnuIncludeContactReferenceInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeContactReferenceInFilter = !OptionManager.Options.IncludeContactReferenceInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Switching a kind of entry in or out of the filter passes forceRefresh true, unlike the
        /// field toggles, which use the defaults.
        /// </summary>
        private void mnuIncludeContactsInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeContactsInFilter = !OptionManager.Options.IncludeContactsInFilter;
            this.Refresh(false, true);
        }

        private void mnuIncludeCountryInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeCountryInFilter = !OptionManager.Options.IncludeCountryInFilter;
            this.Refresh();
        }

        /// <summary>
        /// This item is disabled outside the enterprise edition, so the handler only runs there.
        /// The flag is flipped without checking the edition.
        /// </summary>
        private void mnuIncludeCredentialsInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeCredentialsInFilter = !OptionManager.Options.IncludeCredentialsInFilter;
            this.Refresh(false, true);
        }

        private void mnuIncludeCustomerNumberInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeCustomerNumberInFilter = !OptionManager.Options.IncludeCustomerNumberInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Data entry is another type toggle, refreshed with forceRefresh true. It only runs when
        /// the enterprise edition has enabled the item.
        /// </summary>
        private void mnuIncludeDataEntryInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeDataEntryInFilter = !OptionManager.Options.IncludeDataEntryInFilter;
            this.Refresh(false, true);
        }

        private void mnuIncludeDescriptionInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeDescriptionInFilter = !OptionManager.Options.IncludeDescriptionInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Documents is refreshed with forceRefresh true. SetControlStates enables this item only
        /// in the enterprise edition.
        /// </summary>
        private void mnuIncludeDocumentsInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeDocumentsInFilter = !OptionManager.Options.IncludeDocumentsInFilter;
            this.Refresh(false, true);
        }

        private void mnuIncludeDomainInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeDomainInFilter = !OptionManager.Options.IncludeDomainInFilter;
            this.Refresh();
        }

        private void mnuIncludeEmailInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeEmailInFilter = !OptionManager.Options.IncludeEmailInFilter;
            this.Refresh();
        }

        private void mnuIncludeFaxInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeFaxInFilter = !OptionManager.Options.IncludeFaxInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Group and type are top-level field toggles. Each is refreshed with the default arguments
        /// and has no mode or edition gating.
        /// </summary>
        private void mnuIncludeGroupInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeGroupInFilter = !OptionManager.Options.IncludeGroupInFilter;
            this.Refresh();
        }

        private void mnuIncludeHostInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeHostInFilter = !OptionManager.Options.IncludeHostInFilter;
            this.Refresh();
        }

        private void mnuIncludeInformationNotesInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeInformationNotesInFilter = !OptionManager.Options.IncludeInformationNotesInFilter;
            this.Refresh();
        }

        private void mnuIncludeKeywordsInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeKeywordInFilter = !OptionManager.Options.IncludeKeywordInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Favorites only changes which entries are eligible rather than which field is searched,
        /// so it also forces the refresh.
        /// </summary>
        private void mnuIncludeOnlyFavoritesInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeOnlyFavoriteOnlyInFilter = !OptionManager.Options.IncludeOnlyFavoriteOnlyInFilter;
            this.Refresh(false, true);
        }

        private void mnuIncludePhoneInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludePhoneInFilter = !OptionManager.Options.IncludePhoneInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Session tools are refreshed with forceRefresh true. Because SetControlStates masks the
        /// checkmark by edition, the flag can be true while the item shows unchecked.
        /// </summary>
        private void mnuIncludeSessionToolsInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeSessionToolsInFilter = !OptionManager.Options.IncludeSessionToolsInFilter;
            this.Refresh(false, true);
        }

        /// <summary>
        /// Sessions is one of the type toggles that are only visible in Remote Desktop Manager
        /// mode.
        /// </summary>
        private void mnuIncludeSessionsInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeSessionsInFilter = !OptionManager.Options.IncludeSessionsInFilter;
            this.Refresh(false, true);
        }

        /// <summary>
        /// Wired at the end of Initialize under this underscore-free name. It flips the shortcuts
        /// flag and forces the refresh.
        /// </summary>
        private void mnuIncludeShortcutsClick(object sender, EventArgs e) {
            OptionManager.Options.IncludeShortcutsInFilter = !OptionManager.Options.IncludeShortcutsInFilter;
            this.Refresh(false, true);
        }

        private void mnuIncludeStateInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeStateInFilter = !OptionManager.Options.IncludeStateInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Sub connections change which entries are listed, so the refresh is forced here too.
        /// </summary>
        private void mnuIncludeSubConnectionsInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeSubConnectionsInFilter = !OptionManager.Options.IncludeSubConnectionsInFilter;
            this.Refresh(false, true);
        }

        /// <summary>
        /// Sync and VPN are type toggles that are hidden by mode but never disabled by edition.
        /// </summary>
        private void mnuIncludeSyncInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeSyncInFilter = !OptionManager.Options.IncludeSyncInFilter;
            this.Refresh(false, true);
        }

        private void mnuIncludeTypeInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeTypeInFilter = !OptionManager.Options.IncludeTypeInFilter;
            this.Refresh();
        }

        private void mnuIncludeUserNameInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeUserNameInFilter = !OptionManager.Options.IncludeUserNameInFilter;
            this.Refresh();
        }

        private void mnuIncludeVPNInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeVPNInFilter = !OptionManager.Options.IncludeVPNInFilter;
            this.Refresh(false, true);
        }

        private void mnuIncludeWorkPhoneInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeWorkPhoneInFilter = !OptionManager.Options.IncludeWorkPhoneInFilter;
            this.Refresh();
        }

        /// <summary>
        /// Flips the zip-code flag and calls Refresh with checkOnline false and forceRefresh true.
        /// </summary>
        private void mnuIncludeZipCodeInFilter_Click(object sender, EventArgs e) {
            OptionManager.Options.IncludeZipCodeInFilter = !OptionManager.Options.IncludeZipCodeInFilter;
            this.Refresh(false, true);
        }

        /// <summary>
        /// Each item is created once, along with this object, and is readonly. Initialize and
        /// SetControlStates always work on the same instances.
        /// </summary>
        private readonly ToolStripMenuItem mnuCaseSensitiveFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeAddressInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeCellInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeCityInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeCompanyInFilter = new ToolStripMenuItem();
        /// <summary>
        /// The container for the contact-field toggles. It is the only top-level item without a
        /// Click handler besides the separator and the two other submenus.
        /// </summary>
        private readonly ToolStripMenuItem mnuIncludeContactInformationInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeContactNameInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeContactReferenceInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeContactsInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeCountryInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeCredentialsInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeCustomerNumberInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeDataEntryInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeDescriptionInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeDocumentsInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeDomainInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeEmailInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeFaxInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeGroupInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeHostInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeInformationNotesInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeKeywordsInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeOnlyFavoritesInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludePhoneInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeSessionToolsInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeSessionsInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeShortcuts = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeStateInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeSubConnectionsInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeSyncInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeTypeInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeUserNameInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeVPNInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeWorkPhoneInFilter = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuIncludeZipCodeInFilter = new ToolStripMenuItem();
        /// <summary>
        /// This submenu item and mnuType only hold drop-down items. Neither reads or writes an
        /// option flag.
        /// </summary>
        private readonly ToolStripMenuItem mnuSearchOptions = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuType = new ToolStripMenuItem();
        private readonly ToolStripSeparator sepFavorites = new ToolStripSeparator();
        /// <summary>
        /// The only separator that Initialize places in the context menu. SetControlStates sets its
        /// visibility from the application mode.
        /// </summary>
        private readonly ToolStripSeparator sepShow = new ToolStripSeparator();
    }
}
