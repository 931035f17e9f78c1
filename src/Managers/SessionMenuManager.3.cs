/*
 * Builds the whole import and export menu tree. It names, labels, decorates and wires each fixed
 * import and export item, nests items under their submenus, and then adds one item for each loaded
 * import add-on. Labels come from the UIResources table and images mostly from the Resources
 * table. Vault mode swaps in other labels for three items. Each fixed item has its own Click
 * handler, while all add-on items share one handler and carry their add-on in Tag. Handlers are
 * attached with +=, so a second call attaches each one again and appends the add-on items and
 * separators a second time.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Importers;
using RemoteDesktopManager.AddOn;
using System.Reflection.Emit;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public partial class SessionMenuManager
	{
		#region Private Methods ----------------------------------------------
		/// <summary>
		/// Prepares all Import/Export Menus
		/// </summary>
		private void InitImportExportMenus()
		{
			//Import group menu
			MnuImportGroup.Name = "mnuImportGroup";
			// The group menus receive the ImportMenus and ExportMenus arrays before those items
			// are configured. ToolStripItems are reference objects, so any item in those arrays
			// that is set up further down still shows its final text, images and handlers inside
			// the group menu.
			MnuImportGroup.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportGroup;
			MnuImportGroup.DropDownItems.AddRange(ImportMenus);

			//Export groupmenu
			MnuExportGroup.Name = "mnuExportGroup";
			MnuExportGroup.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportGroup;
			// The export group is filled the same way as the import group: the array contents are
			// attached first and configured afterwards, so the order of these two steps does not
			// change what the user sees.
			MnuExportGroup.DropDownItems.AddRange(ExportMenus);

			//Import sections
			MnuImportConnection.Name = "MnuImportConnection";
			// The normal label is set first and then replaced in vault mode, so the vault label
			// wins whenever ApplicationManager.IsVault is true. The RDM connection export and the
			// connection list export use the same two-step pattern.
			MnuImportConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportConnection;
			// Unlike the other import items, this one takes both images from
			// ApplicationManager.Descriptor rather than from the static Resources table, so its
			// icon follows the application descriptor instead of a fixed bitmap.
			MnuImportConnection.Image = ApplicationManager.Descriptor.ApplicationSmall;
			MnuImportConnection.LargeImage = ApplicationManager.Descriptor.ApplicationLarge;
			MnuImportConnection.ImportCategory = ImportCategory.General;
			if (ApplicationManager.IsVault)
			{
				MnuImportConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportConnection_Vault;
			}
			// Nothing here removes an earlier subscription. If this method runs twice on the same
			// items, each click raises the handler twice.
			MnuImportConnection.Click += MnuImportConnection_Click;

			MnuImportRDP.Name = "MnuImportRDP";
			MnuImportRDP.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportRDP;
			MnuImportRDP.Image = Daldevel.RemoteDesktopManager.Properties.Resources.SessionRDPSmall;
			MnuImportRDP.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.SessionRDPLarge;
			// MnuImportRDP gets General here but is later nested in the session submenu, whose
			// items ApplyImportCategory is run over with Session. If that call assigns the
			// category, the later step decides which value this item keeps, so reordering the
			// blocks may change it.
			MnuImportRDP.ImportCategory = ImportCategory.General;
			MnuImportRDP.Click += MnuImportRDP_Click;

			//Export Sections
			MnuExportRDPConnection.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportRDPSmall;
			// The RDP export fills four image slots: Image and LargeImage for the menu item
			// itself, and RibbonSmallImage and RibbonLargeImage for the ribbon view.
			MnuExportRDPConnection.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportRDPSmall;
			MnuExportRDPConnection.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportRDPSmall;
			MnuExportRDPConnection.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportRDPSmall;
			MnuExportRDPConnection.Name = "MnuExportRDPConnection";
			MnuExportRDPConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportRDPConnection;
			MnuExportRDPConnection.Click += MnuExportRDPConnection_Click;



			// The RDM export fills the same four image slots as the RDP export, using the small
			// and large generic export bitmaps.
			MnuExportRDMConnection.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportRDMConnection.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportRDMConnection.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportRDMConnection.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportRDMConnection.Name = "MnuExportRDMConnection";
			MnuExportRDMConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportRDMConnection;
			// Only the label depends on vault mode here; images, name and handler stay the same in
			// both modes.
			if (ApplicationManager.IsVault)
			{
				MnuExportRDMConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportRDMConnection_Vault;
			}
			MnuExportRDMConnection.Click += MnuExportRDMConnection_Click;


			// The computer import and the network scan share the generic import icons and carry
			// the General category directly. Neither is nested in a submenu by this method.
			MnuImportComputers.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportSmall;
			MnuImportComputers.Name = "mnuImportComputers";
			MnuImportComputers.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportComputers;
			MnuImportComputers.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportLarge;
			MnuImportComputers.Click += mnuImportComputers_Click;
			MnuImportComputers.ImportCategory = ImportCategory.General;

			MnuImportNetworkScan.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportSmall;
			MnuImportNetworkScan.Name = "MnuImportNetworkScan";
			MnuImportNetworkScan.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportNetworkScan;
			MnuImportNetworkScan.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportLarge;
			MnuImportNetworkScan.Click += mnuImportNetworkScan_Click;
			MnuImportNetworkScan.ImportCategory = ImportCategory.General;

			// The Outlook and vCard items are placed in the contacts submenu before their own
			// properties are set further down. ApplyImportCategory then gives this submenu's items
			// the Contact category, and this is the only place in the method where those two items
			// get a category.
			this.MnuImportContactsFrom.DropDownItems.AddRange(new ToolStripItem[] { MnuImportFromOutlookContacts, MnuImportFromVCardContacts });
			ApplyImportCategory(this.MnuImportContactsFrom.DropDownItems, ImportCategory.Contact);
			this.MnuImportContactsFrom.Name = "mnuImportContactsFrom";
			this.MnuImportContactsFrom.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportContactsFrom;

			MnuImportSerialCsv.Name = "mnuImportSerialCsv";
			MnuImportSerialCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportSerialCsv;
			MnuImportSerialCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportSmall;
			MnuImportSerialCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportLarge;
			MnuImportSerialCsv.Click += mnuImportSerialCsv_Click;
			// The three CSV import items get the Csv category set directly on each item, because
			// no submenu in this method groups them for ApplyImportCategory.
			MnuImportSerialCsv.ImportCategory = ImportCategory.Csv;


			MnuImportSessionGenericCsv.Name = "mnuImportSessionGenericCsv";
			MnuImportSessionGenericCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportSessionGenericCsv;
			MnuImportSessionGenericCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportSmall;
			MnuImportSessionGenericCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportLarge;
			MnuImportSessionGenericCsv.Click += mnuImportSessionGenericCsv_Click;
			MnuImportSessionGenericCsv.ImportCategory = ImportCategory.Csv;


			MnuImportLoginGenericCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportSmall;
			MnuImportLoginGenericCsv.Name = "mnuImportFromGenericCsv";
			MnuImportLoginGenericCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportLoginGenericCsv;
			MnuImportLoginGenericCsv.Click += mnuImportLoginGenericCsv_Click;
			// Tag holds an ImporterInfo built from two flags. Every login-submenu item, both
			// contact items and this generic login CSV item use (true, true), while the DameWare
			// and CoRD session items use (false, true). The other session items set no Tag. Add-on
			// items reuse Tag for the add-on object, so code reading Tag must check its type.
			MnuImportLoginGenericCsv.Tag = new ImporterInfo(true, true);
			MnuImportLoginGenericCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportLarge;
			MnuImportLoginGenericCsv.ImportCategory = ImportCategory.Csv;

			// These twelve items appear in the session submenu in this order. Session add-ons are
			// appended after a separator at the end of the list by the add-on loop below.
			MnuImportSessionFromOtherApplication.DropDownItems.AddRange(new ToolStripItem[] {MnuImportFromCoRD, MnuImportFromDameWareMRC, MnuImportFromKeePass, MnuImportFromKeePassXml,
				MnuImportFromLogMeIn, MnuImportFromMRemote, MnuImportFromRDCM, MnuImportRDP,MnuImportFromRoyalTS, MnuImportFromTeamViewerManager, MnuImportFromTerminals, MnuImportFromVisionApp });
			// The Session category is applied only to the items present at this point. Add-on
			// items added later in this method get their category from the loop instead.
			ApplyImportCategory(this.MnuImportSessionFromOtherApplication.DropDownItems, ImportCategory.Session);
			this.MnuImportSessionFromOtherApplication.Name = "mnuImportSessionFromOtherApplication";
			this.MnuImportSessionFromOtherApplication.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportSessionFromOtherApplication;

			// These thirteen items form the login submenu in this order. Password-vault add-ons
			// are later appended after a separator.
			this.MnuImportLoginFromOtherApplication.DropDownItems.AddRange(new ToolStripItem[] { MnuImportFromAesAuroraCsv, MnuImportFromOnePasswordCsv, MnuImportFromDashlaneCsv, MnuImportFromDataVaultCsv, MnuImportFromKeePassCsv, MnuImportFromLastPassCsv, MnuImportFromPasspackCsv, MnuImportFromPasswordAgent, MnuImportFromPasswordDepot, MnuImportFromPasswordSafe, MnuImportFromRoboForm, MnuImportFromSplashIDCsv, MnuImportFromStickyPasswords });
			ApplyImportCategory(this.MnuImportLoginFromOtherApplication.DropDownItems, ImportCategory.Login);
			this.MnuImportLoginFromOtherApplication.Name = "mnuImportLoginFromOtherApplication";
			this.MnuImportLoginFromOtherApplication.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportLoginFromOtherApplication;

			MnuImportFromLogMeIn.Image = Daldevel.RemoteDesktopManager.Properties.Resources.LogMeInSmall;
			MnuImportFromLogMeIn.Name = "mnuImportFromLogMeIn";
			MnuImportFromLogMeIn.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromLogMeIn;
			MnuImportFromLogMeIn.Enabled = true;
			MnuImportFromLogMeIn.Click += mnuImportFromLogMeIn_Click;
		    MnuImportFromLogMeIn.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.LogMeInLarge;
		    // TextWizard joins the shared "import from" prefix resource, the space resource and
		    // the item's label resource. For every fixed item that sets TextWizard, that label
		    // resource is the same one used for Text, so editing one resource string changes both
		    // captions. The top-level connection, RDP, computers, network scan and CSV items never
		    // set TextWizard.
		    MnuImportFromLogMeIn.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromLogMeIn;

			MnuImportFromTeamViewerManager.Image = Daldevel.RemoteDesktopManager.Properties.Resources.TeamViewerSmall;
			MnuImportFromTeamViewerManager.Name = "mnuImportFromTeamViewerManager";
			MnuImportFromTeamViewerManager.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromTeamViewerManager;
			MnuImportFromTeamViewerManager.Enabled = true;
			MnuImportFromTeamViewerManager.Click += mnuImportFromTeamViewerManager_Click;
			MnuImportFromTeamViewerManager.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.TeamViewerLarge;
			MnuImportFromTeamViewerManager.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromTeamViewerManager;

			MnuImportFromMRemote.Image = Daldevel.RemoteDesktopManager.Properties.Resources.mRemoteSmall;
			MnuImportFromMRemote.Name = "mnuImportFromMRemote";
			MnuImportFromMRemote.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromMRemote;
			MnuImportFromMRemote.Click += mnuImportFromMRemote_Click;
			MnuImportFromMRemote.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.mRemoteLarge;
			MnuImportFromMRemote.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromMRemote;

			MnuImportFromPasswordAgent.Image = Daldevel.RemoteDesktopManager.Properties.Resources.PasswordAgentSmall;
			MnuImportFromPasswordAgent.Name = "mnuImportFromPasswordAgent";
			MnuImportFromPasswordAgent.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromPasswordAgent;
			MnuImportFromPasswordAgent.Click += mnuImportFromPasswordAgent_Click;
			// Each password-manager importer from here on follows the same six-step block: image,
			// name, label, handler, ImporterInfo tag and large image, followed by the wizard
			// caption.
			MnuImportFromPasswordAgent.Tag = new ImporterInfo(true, true);
			MnuImportFromPasswordAgent.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.PasswordAgentLarge;
			MnuImportFromPasswordAgent.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromPasswordAgent;

			MnuImportFromPasswordDepot.Image = Daldevel.RemoteDesktopManager.Properties.Resources.PasswordDepotSmall;
			MnuImportFromPasswordDepot.Name = "mnuImportFromPasswordDepot";
			MnuImportFromPasswordDepot.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromPasswordDepot;
			MnuImportFromPasswordDepot.Click += mnuImportFromPasswordDepot_Click;
			MnuImportFromPasswordDepot.Tag = new ImporterInfo(true, true);
			MnuImportFromPasswordDepot.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.PasswordDepotLarge;
			MnuImportFromPasswordDepot.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromPasswordDepot;

			MnuImportFromPasspackCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.PasspackSmall;
			MnuImportFromPasspackCsv.Name = "mnuImportFromPasspackCsv";
			MnuImportFromPasspackCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromPasspackCsv;
			MnuImportFromPasspackCsv.Click += mnuImportFromPasspackCsv_Click;
			MnuImportFromPasspackCsv.Tag = new ImporterInfo(true, true);
			MnuImportFromPasspackCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.PasspackLarge;
			MnuImportFromPasspackCsv.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromPasspackCsv;

			MnuImportFromOnePasswordCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialOnePasswordSmall;
			MnuImportFromOnePasswordCsv.Name = "mnuImportFromOnePasswordCsv";
			MnuImportFromOnePasswordCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromOnePasswordCsv;
			MnuImportFromOnePasswordCsv.Click += mnuImportFromOnePasswordCsv_Click;
			MnuImportFromOnePasswordCsv.Tag = new ImporterInfo(true, true);
			MnuImportFromOnePasswordCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialOnePasswordLarge;
			MnuImportFromOnePasswordCsv.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromOnePasswordCsv;

			// The Dashlane item is configured like the other CSV password importers. Its label and
			// wizard caption use the Dashlane resource strings.
			MnuImportFromDashlaneCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.ApplicationDashlaneSmall;
			MnuImportFromDashlaneCsv.Name = "mnuImportFromSplashIDCsv";
			MnuImportFromDashlaneCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromDashlaneCsv;
			MnuImportFromDashlaneCsv.Click += mnuImportFromDashlaneCsv_Click;
			MnuImportFromDashlaneCsv.Tag = new ImporterInfo(true, true);
			MnuImportFromDashlaneCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.ApplicationDashlaneLarge;
			MnuImportFromDashlaneCsv.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromDashlaneCsv;

			MnuImportFromDataVaultCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DataVaultSmall;
			MnuImportFromDataVaultCsv.Name = "mnuImportFromDataVaultCsv";
			MnuImportFromDataVaultCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromDataVaultCsv;
			MnuImportFromDataVaultCsv.Click += mnuImportFromDataVaultCsv_Click;
			MnuImportFromDataVaultCsv.Tag = new ImporterInfo(true, true);
			MnuImportFromDataVaultCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DataVaultLarge;
			MnuImportFromDataVaultCsv.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromDataVaultCsv;

			MnuImportFromAesAuroraCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.AuroraSmall;
			MnuImportFromAesAuroraCsv.Name = "mnuImportFromAesAuroraCsv";
			MnuImportFromAesAuroraCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromAesAuroraCsv;
			MnuImportFromAesAuroraCsv.Click += mnuImportFromAesAuroraCsv_Click;
			MnuImportFromAesAuroraCsv.Tag = new ImporterInfo(true, true);
			MnuImportFromAesAuroraCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.AuroraLarge;
			MnuImportFromAesAuroraCsv.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromAesAuroraCsv;

			MnuImportFromKeePassCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialKeepassSmall;
			MnuImportFromKeePassCsv.Name = "mnuImportFromKeePassCsv";
			MnuImportFromKeePassCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromKeePassCsv;
			MnuImportFromKeePassCsv.Click += mnuImportFromKeePassCsv_Click;
			MnuImportFromKeePassCsv.Tag = new ImporterInfo(true, true);
			MnuImportFromKeePassCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialKeepassLarge;
			MnuImportFromKeePassCsv.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromKeePassCsv;

			MnuImportFromPasswordSafe.Image = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialPasswordSafeLarge;
			MnuImportFromPasswordSafe.Name = "mnuImportFromPasswordSafe";
			MnuImportFromPasswordSafe.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromPasswordSafe;
			MnuImportFromPasswordSafe.Click += mnuImportFromPasswordSafe_Click;
			MnuImportFromPasswordSafe.Tag = new ImporterInfo(true, true);
			MnuImportFromPasswordSafe.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialPasswordSafeLarge;
			MnuImportFromPasswordSafe.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromPasswordSafe;

			MnuImportFromSplashIDCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.SplashIDSmall;
			MnuImportFromSplashIDCsv.Name = "mnuImportFromSplashIDCsv";
			MnuImportFromSplashIDCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromSplashIDCsv;
			MnuImportFromSplashIDCsv.Click += mnuImportFromSplashIDCsv_Click;
			MnuImportFromSplashIDCsv.Tag = new ImporterInfo(true, true);
			MnuImportFromSplashIDCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.SplashIDLarge;
			MnuImportFromSplashIDCsv.TextWizard =UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromSplashIDCsv;

			MnuImportFromLastPassCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialLastPassSmall;
			MnuImportFromLastPassCsv.Name = "mnuImportFromLastPassCsv";
			MnuImportFromLastPassCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromLastPassCsv;
			MnuImportFromLastPassCsv.Click += mnuImportFromLastPassCsv_Click;
			MnuImportFromLastPassCsv.Tag = new ImporterInfo(true, true);
			MnuImportFromLastPassCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialLastPassLarge;
			MnuImportFromLastPassCsv.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromLastPassCsv;

			// This item is already in the contacts submenu from the AddRange above. The
			// configuration here only fills in its visuals, handler, tag and wizard caption.
			MnuImportFromOutlookContacts.Image = Daldevel.RemoteDesktopManager.Properties.Resources.OutlookSmall;
			MnuImportFromOutlookContacts.Name = "mnuImportFromOutlook";
			MnuImportFromOutlookContacts.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromOutlook;
			MnuImportFromOutlookContacts.Click += MnuImportFromOutlookContactsClick;
			MnuImportFromOutlookContacts.Tag = new ImporterInfo(true, true);
			MnuImportFromOutlookContacts.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.OutlookLarge;
			MnuImportFromOutlookContacts.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromOutlook;

			//MnuImportContactsFrom
			MnuImportFromVCardContacts.Image = Daldevel.RemoteDesktopManager.Properties.Resources.VCardSmall;
			MnuImportFromVCardContacts.Name = "mnuImportFromVCardContacts";
			MnuImportFromVCardContacts.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromVCard;
			MnuImportFromVCardContacts.Click += MnuImportFromVCardContactsClick;
			MnuImportFromVCardContacts.Tag = new ImporterInfo(true, true);
			MnuImportFromVCardContacts.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.VCardLarge;
			MnuImportFromVCardContacts.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromVCard;

			// DameWare and CoRD are the only session importers whose Tag is ImporterInfo(false,
			// true). Their first flag differs from the login and contact importers.
			MnuImportFromDameWareMRC.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DamewareSmall;
			MnuImportFromDameWareMRC.Name = "mnuImportFromDameWareMRC";
			MnuImportFromDameWareMRC.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromDameWareMRC;
			MnuImportFromDameWareMRC.Click += mnuImportFromDameWareMRC_Click;
			MnuImportFromDameWareMRC.Tag = new ImporterInfo(false, true);
			MnuImportFromDameWareMRC.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DamewareLarge;
			MnuImportFromDameWareMRC.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromDameWareMRC;

			MnuImportFromCoRD.Image = Daldevel.RemoteDesktopManager.Properties.Resources.ApplicationCoRDSmall;
			MnuImportFromCoRD.Name = "mnuImportFromCoRD";
			MnuImportFromCoRD.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromCoRD;
			MnuImportFromCoRD.Click += MnuImportFromCoRD_Click;
			MnuImportFromCoRD.Tag = new ImporterInfo(false, true);
			MnuImportFromCoRD.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.ApplicationCoRDLarge;
			MnuImportFromCoRD.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromCoRD;

			// RoyalTS, RDCM, Terminals and VisionApp set no Tag at all, so their Tag stays at
			// whatever value the item already had when this method runs.
			MnuImportFromRoyalTS.Image = Daldevel.RemoteDesktopManager.Properties.Resources.ApplicationRoyalTSSmall;
			MnuImportFromRoyalTS.Name = "mnuImportFromRoyalTS";
			MnuImportFromRoyalTS.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromRoyalTS;
			MnuImportFromRoyalTS.Click += mnuImportFromRoyalTS_Click;
			MnuImportFromRoyalTS.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.ApplicationRoyalTSLarge;
			MnuImportFromRoyalTS.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromRoyalTS;

			MnuImportFromStickyPasswords.Image = Daldevel.RemoteDesktopManager.Properties.Resources.StickyPasswordsSmall;
			MnuImportFromStickyPasswords.Name = "mnuImportFromStickyPasswords";
			MnuImportFromStickyPasswords.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromStickyPasswords;
			MnuImportFromStickyPasswords.Click += mnuImportFromStickyPasswords_Click;
			MnuImportFromStickyPasswords.Tag = new ImporterInfo(true, true);
			MnuImportFromStickyPasswords.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.StickyPasswordsLarge;
			MnuImportFromStickyPasswords.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromStickyPasswords;

			MnuImportFromRDCM.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RDCMSmall;
			MnuImportFromRDCM.Name = "mnuImportFromRDCM";
			MnuImportFromRDCM.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromRDCM;
			MnuImportFromRDCM.Enabled = true;
			MnuImportFromRDCM.Click += mnuImportFromRDCM_Click;
		    MnuImportFromRDCM.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RDCMLarge;
        
			MnuImportFromRDCM.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromRDCM;

			MnuImportFromTerminals.Image = Daldevel.RemoteDesktopManager.Properties.Resources.TerminalsSmall;
			MnuImportFromTerminals.Name = "mnuImportFromTerminals";
			MnuImportFromTerminals.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromTerminals;
			MnuImportFromTerminals.Click += mnuImportFromTerminals_Click;
		    MnuImportFromTerminals.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.TerminalsLarge;
	        MnuImportFromTerminals.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromTerminals;

			MnuImportFromVisionApp.Image = Daldevel.RemoteDesktopManager.Properties.Resources.VisionAppSmall;
			MnuImportFromVisionApp.Name = "mnuImportFromVisionApp";
			MnuImportFromVisionApp.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromVisionApp;
			MnuImportFromVisionApp.Click += mnuImportFromVisionApp_Click;
		    MnuImportFromVisionApp.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.VisionAppLarge;
	        MnuImportFromVisionApp.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromVisionApp;
		
		    // KeePass and KeePass XML share the KeePass credential icons with the KeePass CSV
		    // item. The first two sit in the session submenu, while the CSV variant sits in the
		    // login submenu.
		    MnuImportFromKeePass.Image = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialKeepassSmall;
			MnuImportFromKeePass.Name = "mnuImportFromKeePass";
			MnuImportFromKeePass.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromKeePass;
			MnuImportFromKeePass.Click += mnuImportFromKeePass_Click;
			MnuImportFromKeePass.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialKeepassLarge;
			MnuImportFromKeePass.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromKeePass;

			MnuImportFromKeePassXml.Image = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialKeepassSmall;
			MnuImportFromKeePassXml.Name = "mnuImportFromKeePassXml";
			MnuImportFromKeePassXml.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromKeePassXml;
			MnuImportFromKeePassXml.Click += mnuImportFromKeePassXml_Click;
			MnuImportFromKeePassXml.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.CredentialKeepassLarge;
			MnuImportFromKeePassXml.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromKeePassXml;

			// RoboForm is the last fixed login importer configured. After this block every item
			// named in the three submenu arrays has its handler attached.
			this.MnuImportFromRoboForm.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RoboFormSmall;
			this.MnuImportFromRoboForm.Name = "mnuImportFromRoboForm";
			this.MnuImportFromRoboForm.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuImportFromRoboForm;
			this.MnuImportFromRoboForm.Click += mnuImportFromRoboForm_Click;
			this.MnuImportFromRoboForm.Tag = new ImporterInfo(true, true);
			this.MnuImportFromRoboForm.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RoboFormLarge;
			this.MnuImportFromRoboForm.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + UIResources.mnuImportFromRoboForm;


			//Add-Ons Menus
			if (ImportExportManager.ImportAddOns.Length > 0)
			{
				// These flags ensure that each submenu gets at most one separator, placed just
				// before the first add-on routed to it. A submenu that receives no add-ons gets no
				// separator.
				bool hasNonPasswordVaultManagerAddOn = false;
				bool hasPasswordVaultManagerAddOn = false;
				// Add-on items are appended in the order of ImportAddOns. Example: A is a password
				// vault, B is a plain add-on and C is an ISessionImportAddOn2 that is not a vault.
				// The login submenu gains a separator and A, and the session submenu gains a
				// separator, B and C.
				foreach (ISessionImportAddOn importAddOn in ImportExportManager.ImportAddOns)
				{
					ToolStripMenuImportItem menuItem = new ToolStripMenuImportItem();

					// The category is set to Session before the routing decision. Add-ons that end
					// up in the login submenu therefore also carry Session.
					menuItem.ImportCategory = ImportCategory.Session;

					// We need to create the different formats for the different UI supported by Wizard   
					menuItem.Text = importAddOn.MenuText;
					// Text and both images come straight from the add-on object, so what appears
					// on the menu depends entirely on what each add-on returns.
					menuItem.Image = importAddOn.SmallImage;
					menuItem.LargeImage = importAddOn.LargeImage;

					// The wizard caption uses the same prefix and space resources as the fixed
					// items, followed by the add-on's own MenuText.
					menuItem.TextWizard = UIResources.mnuImportFrom + BusinessResources.CharSpace + importAddOn.MenuText;
					// Every add-on item shares the ImportFromAddOn handler. The add-on instance
					// stored in Tag is the only thing on the item that tells which add-on was
					// clicked.
					menuItem.Tag = importAddOn;
					menuItem.Click += ImportFromAddOn;
					// Only add-ons that implement ISessionImportAddOn2 can choose the login
					// submenu. For add-ons implementing only ISessionImportAddOn, the `as` cast
					// yields null, and they always fall through to the session submenu.
					ISessionImportAddOn2 sessionImportAddOn2 = importAddOn as ISessionImportAddOn2;
					if (sessionImportAddOn2 != null)
					{
						if (sessionImportAddOn2.IsPasswordVaultManager)
						{
							if (!hasPasswordVaultManagerAddOn)
							{
								hasPasswordVaultManagerAddOn = true;
								// The separator is created only on the first password-vault
								// add-on, so two vault add-ons give one separator followed by both
								// items.
								MnuImportLoginFromOtherApplication.DropDownItems.Add(new ToolStripSeparator());
							}
							MnuImportLoginFromOtherApplication.DropDownItems.Add(menuItem);

							// Continue skips the session-submenu code below. A vault add-on's item
							// is added to exactly one collection, which matters because WinForms
							// lets a ToolStripItem belong to only one owner at a time.
							continue;
						}
					}

					// The session-submenu separator is added before the first add-on that is not
					// routed to the login submenu, whether or not it implements
					// ISessionImportAddOn2.
					if (!hasNonPasswordVaultManagerAddOn)
					{
						hasNonPasswordVaultManagerAddOn = true;
						MnuImportSessionFromOtherApplication.DropDownItems.Add(new ToolStripSeparator());
					}
					MnuImportSessionFromOtherApplication.DropDownItems.Add(menuItem);
				}
			}

			MnuExportConnectionList.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportConnectionList.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportConnectionList.Name = "MnuExportConnectionList";
			// Only the connection list and host list exports set an explicit size of 308 by 22
			// pixels. The other items keep whatever size they already have.
			MnuExportConnectionList.Size = new System.Drawing.Size(308, 22);
			MnuExportConnectionList.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportConnectionList;
			if (ApplicationManager.IsVault)
			{
				// In vault mode the connection list export takes its vault label, matching the
				// earlier vault switches on the connection import and the RDM export.
				MnuExportConnectionList.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportConnectionList_Vault;
			}
			MnuExportConnectionList.Click += mnuExportConnectionList_Click;

			MnuExportHostListCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportHostListCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportHostListCsv.Name = "MnuExportHostListCsv";
			MnuExportHostListCsv.Size = new System.Drawing.Size(308, 22);
			MnuExportHostListCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportHostListCsv;
			MnuExportHostListCsv.Click += mnuExportHostListCsv_Click;

			MnuExportSpecial.Name = "MnuExportSpecial";
			MnuExportSpecial.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportSpecial;
			// The special export submenu is filled from ExportSpecialMenus before the HTML, XML
			// and CSV export items below are configured. Any of those items in that array still
			// shows its final settings, because the submenu holds references.
			MnuExportSpecial.DropDownItems.AddRange(ExportSpecialMenus);

			#region Export Entries Methods -----------------------------------------------

			// HTML, XML and CSV exports each come as a pair: an "all entries" item and a
			// "selection" item, each with its own handler and label resource.
			MnuExportAllConnectionHtml.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportAllConnectionHtml.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportAllConnectionHtml.Name = "MnuExportAllConnectionHtml";
			MnuExportAllConnectionHtml.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportAllEntriesHtml;
			MnuExportAllConnectionHtml.Click += MnuExportAllConnectionHtmlClick;

			MnuExportEntryHtml.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportEntryHtml.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			// The selection HTML export is the only item here that sets DashboardLargeImage. The
			// other export items leave that property unset.
			MnuExportEntryHtml.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardExportHtmlLarge;
			MnuExportEntryHtml.Name = "MnuExportEntryHtml";
			MnuExportEntryHtml.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportSelectiontHtml;
			MnuExportEntryHtml.Click += MnuExportEntryHtmlClick;

			MnuExportAllConnectionXml.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportAllConnectionXml.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportAllConnectionXml.Name = "MnuExportAllConnectionXml";
			MnuExportAllConnectionXml.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportAllEntriesXml;
			MnuExportAllConnectionXml.Click += MnuExportAllConnectionXmlClick;

			MnuExportEntryXml.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportEntryXml.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportEntryXml.Name = "MnuExportEntryXml";
			MnuExportEntryXml.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportSelectiontXml;
			MnuExportEntryXml.Click += MnuExportEntryXmlClick;

			MnuExportAllConnectionCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportAllConnectionCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportAllConnectionCsv.Name = "MnuExportAllConnectionCsv";
			MnuExportAllConnectionCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportAllEntriesCsv;
			// The all-entries CSV export follows the same pattern as the HTML and XML pairs,
			// sharing the generic export bitmaps.
			MnuExportAllConnectionCsv.Click += MnuExportAllConnectionCsvClick;

			MnuExportEntryCsv.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportSmall;
			MnuExportEntryCsv.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExportLarge;
			MnuExportEntryCsv.Name = "MnuExportEntryCsv";
			MnuExportEntryCsv.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExportSelectiontCsv;
			// This is the last handler attached in the method. From here on, every fixed import
			// and export item and every add-on item is wired to a Click handler.
			MnuExportEntryCsv.Click += MnuExportEntryCsvClick;
			#endregion
		}
		#endregion

	}
}
