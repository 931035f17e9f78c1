/*
 * Configures the session menus of SessionMenuManager: each Init method gives existing item fields
 * their images, resource-based text, names, tags and click or drop-down handlers, and places them
 * into parent drop-downs. None of the methods returns a value; they only change the item fields
 * and the DropDownItems collections they touch. Parent collections are sometimes filled before the
 * child items are configured, which works because the collections hold references to the same item
 * objects. Tool items carry fixed Tag strings, and the Open via Jump parent is wired to rebuild
 * itself through a DropDownOpening handler. InitToolMenus does nothing unless
 * ApplicationManager.IsRemoteDesktopManager is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        /// <summary>
        /// Sets up the Open via Jump parent and its three child items, but only the separator is
        /// put into the parent's drop-down here. The Form, Inherited and NoJump items get names,
        /// text and click handlers, yet this method never adds them to any collection. Calling it
        /// twice would subscribe the handlers a second time and add the separator again.
        /// </summary>
        private void InitOpenViaJumpMenu()
            {
            // The parent gets only Image and LargeImage; unlike the status and tool items, no
            // ribbon-specific images are set for it.
            this.MnuOpenConnectionViaJump.Image = Daldevel.RemoteDesktopManager.Properties.Resources.JumpSmall;
            this.MnuOpenConnectionViaJump.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.JumpLarge;
            this.MnuOpenConnectionViaJump.Name = "MnuOpenConnectionViaJump";
            this.MnuOpenConnectionViaJump.Text = UIResources.mnuOpenConnectionViaJump;
            this.MnuOpenConnectionViaJump.TextRibbon = UIResources.mnuOpenConnectionViaJump;
            // DropDownOpening fires each time the submenu is about to be shown, so its handler
            // runs before every display and not just once at setup.
            this.MnuOpenConnectionViaJump.DropDownOpening += MnuOpenConnectionViaJump_DropDownOpening;
            this.MnuOpenConnectionViaJump.IsDynamic = true;

            // This child has no image and shares its Text and TextRibbon resource with the parent,
            // so both entries show the same caption.
            this.MnuOpenConnectionViaJumpForm.Name = "MnuOpenConnectionViaJumpForm";
            this.MnuOpenConnectionViaJumpForm.Text = UIResources.mnuOpenConnectionViaJump;
            this.MnuOpenConnectionViaJumpForm.TextRibbon = UIResources.mnuOpenConnectionViaJump;
            this.MnuOpenConnectionViaJumpForm.Click += MnuOpenConnectionViaJumpForm_Click;

            this.MnuOpenConnectionViaJumpInherited.Name = "MnuOpenConnectionViaJumpInherited";
            // The Inherited item uses the general lblInherited label rather than a jump-specific
            // string, so changing that resource also renames other places that use it.
            this.MnuOpenConnectionViaJumpInherited.Text = UIResources.lblInherited;
            this.MnuOpenConnectionViaJumpInherited.TextRibbon = UIResources.lblInherited;
            this.MnuOpenConnectionViaJumpInherited.Click += MnuOpenConnectionViaJumpInheritedOnClick;

            // The NoJump item has its own caption resource and click handler; like the Form and
            // Inherited items it is left detached from the drop-down by this method.
            this.MnuOpenConnectionViaJumpNoJump.Name = "MnuOpenConnectionViaJumpNoJump";
            this.MnuOpenConnectionViaJumpNoJump.Text = UIResources.mnuOpenConnectionViaJumpNoJump;
            this.MnuOpenConnectionViaJumpNoJump.TextRibbon = UIResources.mnuOpenConnectionViaJumpNoJump;
            this.MnuOpenConnectionViaJumpNoJump.Click += MnuOpenConnectionViaJumpNoJumpOnClick;

            // After this line the separator is the only entry in the drop-down. Where it ends up
            // relative to the other entries depends on what is added later.
            MnuOpenConnectionViaJump.DropDownItems.Add(this.MnuOpenConnectionViaJumpSep);
            }

        /// <summary>
        /// Builds the Status drop-down with the Edit command at the top, a separator under it, and
        /// then whatever ConnectionStatusManager.InitializeMenus adds. The parent item has no click
        /// handler of its own and only acts as a container.
        /// </summary>
        private void InitStatusMenus()
        {
            // MnuStatus takes its ribbon images from separate RibbonStatus resources, while its
            // Image and LargeImage come from the Status resources.
            this.MnuStatus.Image = Daldevel.RemoteDesktopManager.Properties.Resources.StatusSmall;
            this.MnuStatus.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.StatusLarge;
            this.MnuStatus.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonStatusSmall;
            this.MnuStatus.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonStatusLarge;
            this.MnuStatus.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuStatus;
            this.MnuStatus.Name = "MnuStatus";

            // The edit item's caption is the generic mnuEdit string, so it reads as a plain Edit
            // under the Status heading.
            this.MnuStatusEdit.Image = Daldevel.RemoteDesktopManager.Properties.Resources.StatusEditSmall;
            this.MnuStatusEdit.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.StatusEditLarge;
            this.MnuStatusEdit.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuEdit;
            this.MnuStatusEdit.Name = "MnuStatusEdit";
            this.MnuStatusEdit.Click += mnuStatusEdit_Click;
            // The order of these two adds matters: Edit and the separator must already be in place
            // before InitializeMenus runs, so anything it appends lands below them.
            MnuStatus.DropDownItems.Add(MnuStatusEdit);
            MnuStatus.DropDownItems.Add(new ToolStripSeparator());

            // The call receives the live DropDownItems collection and the mnuStatus_Click handler.
            // Whatever it does to that collection shows up directly in the Status drop-down.
            ConnectionStatusManager.InitializeMenus(MnuStatus.DropDownItems, mnuStatus_Click);
        }

        /// <summary>
        /// Fills the Tools group with sixteen fixed entries, and adds add-on tool items when there
        /// are any. It then configures each fixed tool item and the Select Dashboard item. The
        /// fixed items are placed in the group before their properties are set, so the menu order
        /// comes from the AddRange list and not from the order of the configuration blocks below.
        /// </summary>
        private void InitToolMenus()
        {
            // When this flag is false the method returns before anything is touched. The Tools
            // group stays empty, none of the tool items gets a handler, and sessionToolMenus keeps
            // whatever value it already had.
            if (!ApplicationManager.IsRemoteDesktopManager)
                return;

            this.MnuToolsGroup.Name = "MnuToolsGroup";
            this.MnuToolsGroup.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuToolsGroup;
            // Display order is five management items, SepTools1, four server items, SepTools2 and
            // five network items. Changing this array is the only way to reorder the visible list.
            this.MnuToolsGroup.DropDownItems.AddRange(new ToolStripItem[]
            {
                MnuComputerManagement,
                MnuInventoryReport,
                MnuSNMPReport,
                MnuEventViewer,
                MnuServices,
                SepTools1,
                MnuServerHomePage,
                MnuServerRemoteManagement,
                MnuTerminalSessions,
                MnuWakeOnLan,
                this.SepTools2,
                this.MnuContinuousPingConnection,
                this.MnuPingConnection,
                this.MnuPortScanConnection,
                this.MnuTraceRouteConnection,
                this.MnuNetStatConnection
            });

            // The separator and add-on items are added only when at least one add-on exists, which
            // prevents a trailing separator under NetStat when the length is zero.
            if (SessionToolManager.SessionToolAddOns.Length > 0)
            {
                this.MnuToolsGroup.DropDownItems.Add(new ToolStripSeparator());
                // The add-on menu sequence is turned into an array once and kept in
                // sessionToolMenus, so the same item instances are both stored in the field and
                // shown in the drop-down.
                this.sessionToolMenus = GetSessionToolAddOnMenus().ToArray();
                this.MnuToolsGroup.DropDownItems.AddRange(this.sessionToolMenus);
            }

            // The Select Dashboard item is configured inside this method but is not added to the
            // Tools group, and it has no ribbon images or Tag.
            this.MnuSelectDashboardOfConnection.Image = Daldevel.RemoteDesktopManager.Properties.Resources.SelectDashboardSmall;
            this.MnuSelectDashboardOfConnection.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.SelectDashboardLarge;
            this.MnuSelectDashboardOfConnection.Name = "MnuSelectDashboardOfConnection";
            this.MnuSelectDashboardOfConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuSelectDashboardOfConnection;
            this.MnuSelectDashboardOfConnection.Click += MnuSelectDashboardOfConnection_Click;

            // For every tool item, the ribbon small and large images reuse the same resources as
            // Image and LargeImage. Only DashboardLargeImage points to a distinct Dashboard
            // resource.
            this.MnuComputerManagement.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonComputerManagementSmall;
            this.MnuComputerManagement.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonComputerManagementLarge;
            this.MnuComputerManagement.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonComputerManagementSmall;
            this.MnuComputerManagement.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonComputerManagementLarge;
            this.MnuComputerManagement.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardComputerManagementLarge;
            this.MnuComputerManagement.Name = "MnuComputerManagement";
            this.MnuComputerManagement.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuComputerManagement;
            // Each tool item gets a distinct uppercase literal in Tag. Any code comparing Tag
            // against these values depends on the exact characters, so a literal cannot be edited
            // without finding those comparisons.
            this.MnuComputerManagement.Tag = "COMPUTER_MANAGEMENT";
            this.MnuComputerManagement.Click += MnuComputerManagement_Click;

            this.MnuInventoryReport.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonInventoryReportSmall;
            this.MnuInventoryReport.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonInventoryReportLarge;
            this.MnuInventoryReport.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonInventoryReportSmall;
            this.MnuInventoryReport.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonInventoryReportLarge;
            this.MnuInventoryReport.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardInventoryReportLarge;
            this.MnuInventoryReport.Name = "MnuInventoryReport";
            this.MnuInventoryReport.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuInventoryReport;
            this.MnuInventoryReport.Tag = "INVENTORY_REPORT";
            this.MnuInventoryReport.Click += MnuInventoryReport_Click;

            this.MnuSNMPReport.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSNMPSmall;
            this.MnuSNMPReport.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSNMPLarge;
            this.MnuSNMPReport.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSNMPSmall;
            this.MnuSNMPReport.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSNMPLarge;
            this.MnuSNMPReport.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSNMPLarge;
            this.MnuSNMPReport.Name = "MnuSNMPReport";
            this.MnuSNMPReport.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuSNMPReport;
            this.MnuSNMPReport.Tag = "SNMP_REPORT";
            this.MnuSNMPReport.Click += MnuSNMPReport_Click;

            this.MnuServices.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonServicesSmall;
            this.MnuServices.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonServicesLarge;
            this.MnuServices.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonServicesSmall;
            this.MnuServices.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonServicesLarge;
            this.MnuServices.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardServicesLarge;
            this.MnuServices.Name = "MnuServices";
            this.MnuServices.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuServices;
            // The Tag for the services item is WINDOWS_SERVICES, which does not follow the item
            // name. A search for the tag value will not find the matching menu name.
            this.MnuServices.Tag = "WINDOWS_SERVICES";
            this.MnuServices.Click += MnuServices_Click;

            this.MnuEventViewer.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEventViewerSmall;
            this.MnuEventViewer.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEventViewerLarge;
            this.MnuEventViewer.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEventViewerSmall;
            this.MnuEventViewer.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEventViewerLarge;
            this.MnuEventViewer.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardEventViewerLarge;
            this.MnuEventViewer.Name = "MnuEventViewer";
            this.MnuEventViewer.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuEventViewer;
            // EVENTVIEWER has no underscore, unlike most other tags, so matching by pattern would
            // miss it.
            this.MnuEventViewer.Tag = "EVENTVIEWER";
            this.MnuEventViewer.Click += MnuEventViewer_Click;

            // The terminal sessions item reuses the TerminalServices image resources, so the
            // resource names and the menu name differ.
            this.MnuTerminalSessions.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonTerminalServicesSmall;
            this.MnuTerminalSessions.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonTerminalServicesLarge;
            this.MnuTerminalSessions.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonTerminalServicesSmall;
            this.MnuTerminalSessions.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonTerminalServicesLarge;
            this.MnuTerminalSessions.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardTerminalServicesLarge;
            this.MnuTerminalSessions.Name = "MnuTerminalSessions";
            this.MnuTerminalSessions.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuTerminalSessions;
            this.MnuTerminalSessions.Tag = "TERMINAL_SESSIONS";
            this.MnuTerminalSessions.Click += MnuTerminalSessions_Click;

            // The server home page and remote management items share the RibbonHome image family,
            // differing only in the Management suffix.
            this.MnuServerHomePage.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHomeSmall;
            this.MnuServerHomePage.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHomeLarge;
            this.MnuServerHomePage.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHomeSmall;
            this.MnuServerHomePage.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHomeLarge;
            this.MnuServerHomePage.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardHomeLarge;
            this.MnuServerHomePage.Name = "MnuServerHomePage";
            this.MnuServerHomePage.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuServerHomePage;
            this.MnuServerHomePage.Tag = "SERVER_HOME_PAGE";
            this.MnuServerHomePage.Click += MnuServerHomePage_Click;

            this.MnuServerRemoteManagement.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHomeManagementSmall;
            this.MnuServerRemoteManagement.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHomeManagementLarge;
            this.MnuServerRemoteManagement.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHomeManagementSmall;
            this.MnuServerRemoteManagement.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHomeManagementLarge;
            this.MnuServerRemoteManagement.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardHomeManagementLarge;
            this.MnuServerRemoteManagement.Name = "MnuServerRemoteManagement";
            this.MnuServerRemoteManagement.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuServerRemoteManagement;
            this.MnuServerRemoteManagement.Tag = "SERVER_REMOTE_MANAGEMENT";
            this.MnuServerRemoteManagement.Click += MnuServerRemoteManagement_Click;

            // From this item on, Tag is assigned before Text. The order of these property
            // assignments has no effect on the result.
            this.MnuPingConnection.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPingSmall;
            this.MnuPingConnection.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPingLarge;
            this.MnuPingConnection.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPingSmall;
            this.MnuPingConnection.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPingLarge;
            this.MnuPingConnection.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPingLarge;
            this.MnuPingConnection.Name = "MnuPingConnection";
            this.MnuPingConnection.Tag = "SINGLE_PING";
            this.MnuPingConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuPingConnection;
            this.MnuPingConnection.Click += MnuPingConnection_Click;

            this.MnuPortScanConnection.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPortScanSmall;
            this.MnuPortScanConnection.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPortScanLarge;
            this.MnuPortScanConnection.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPortScanSmall;
            this.MnuPortScanConnection.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPortScanLarge;
            this.MnuPortScanConnection.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPortScanLarge;
            this.MnuPortScanConnection.Name = "MnuPortScanConnection";
            this.MnuPortScanConnection.Tag = "SINGLE_PORT_SCAN";
            this.MnuPortScanConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuPortScanConnection;
            this.MnuPortScanConnection.Click += MnuPortScanConnection_Click;

            // The continuous ping item's dashboard image is named DashboardPingContinuouslyLarge,
            // so it does not follow the Ribbon naming of the same item.
            this.MnuContinuousPingConnection.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonContinuousPingSmall;
            this.MnuContinuousPingConnection.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonContinuousPingLarge;
            this.MnuContinuousPingConnection.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonContinuousPingSmall;
            this.MnuContinuousPingConnection.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonContinuousPingLarge;
            this.MnuContinuousPingConnection.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPingContinuouslyLarge;
            this.MnuContinuousPingConnection.Name = "MnuContinuousPingConnection";
            // This Tag must stay character for character as written, since an exact string is the
            // only link between the item and anything that reads its Tag.
            this.MnuContinuousPingConnection.Tag = "CONTINIOUS_PING";
            this.MnuContinuousPingConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuContinuousPingConnection;
            this.MnuContinuousPingConnection.Click += MnuContinuousPingConnection_Click;

            this.MnuTraceRouteConnection.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonTraceRouteSmall;
            this.MnuTraceRouteConnection.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonTraceRouteLarge;
            this.MnuTraceRouteConnection.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonTraceRouteSmall;
            this.MnuTraceRouteConnection.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonTraceRouteLarge;
            this.MnuTraceRouteConnection.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardTraceRouteLarge;
            this.MnuTraceRouteConnection.Name = "MnuTraceRouteConnection";
            this.MnuTraceRouteConnection.Tag = "TRACE_ROUTE";
            this.MnuTraceRouteConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuTraceRouteConnection;
            this.MnuTraceRouteConnection.Click += MnuTraceRouteConnection_Click;

            this.MnuNetStatConnection.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonNetStatSmall;
            this.MnuNetStatConnection.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonNetStatLarge;
            this.MnuNetStatConnection.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonNetStatSmall;
            this.MnuNetStatConnection.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonNetStatLarge;
            this.MnuNetStatConnection.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardNetStatLarge;
            this.MnuNetStatConnection.Name = "MnuNetStatConnection";
            this.MnuNetStatConnection.Tag = "NETSTAT";
            this.MnuNetStatConnection.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuNetStatConnection;
            this.MnuNetStatConnection.Click += MnuNetStatConnection_Click;

            this.MnuWakeOnLan.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWakeOnLanSmall;
            this.MnuWakeOnLan.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWakeOnLanLarge;
            this.MnuWakeOnLan.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWakeOnLanSmall;
            this.MnuWakeOnLan.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWakeOnLanLarge;
            // The dashboard image for Wake on LAN uses the short resource name DashboardWOLLarge,
            // matching the WOL tag rather than the item name.
            this.MnuWakeOnLan.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardWOLLarge;
            this.MnuWakeOnLan.Name = "MnuWakeOnLan";
            this.MnuWakeOnLan.Tag = "WOL";
            this.MnuWakeOnLan.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuWakeOnLan;
            this.MnuWakeOnLan.Click += MnuWakeOnLan_Click;
        }

        /// <summary>
        /// Configures the Expand All and Collapse All tree commands with images, captions, click
        /// handlers and shortcut text. Neither item is placed into a collection by this method.
        /// </summary>
        private void InitTreeViewMenus()
        {

            this.MnuExpandAll.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExpandAllSmall;
            this.MnuExpandAll.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExpandAllLarge;
            this.MnuExpandAll.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExpandAllSmall;
            this.MnuExpandAll.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExpandAllLarge;
            this.MnuExpandAll.Name = "MnuExpandAll";
            this.MnuExpandAll.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuExpandAll;
            // The shortcut text is built from the helper's display string for Ctrl+D by replacing
            // "+D". For example, "Ctrl+D" becomes "Ctrl +" here and "Ctrl -" for collapse, so the
            // modifier stays in the form the helper returns.
            var str = WinFormsUtils.GetShortcutKeyDisplayString(Keys.Control | Keys.D);
            // Only ShortcutKeyDisplayString is set, which is text shown beside the caption and
            // does not bind a key. If the helper's string has no "+D", Replace leaves it unchanged
            // and the item would show the Ctrl+D text as is.
            this.MnuExpandAll.ShortcutKeyDisplayString = str.Replace("+D", " +");
            this.MnuExpandAll.Click += MnuExpandAll_Click;

            this.MnuCollapseAll.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCollapseAllSmall;
            this.MnuCollapseAll.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCollapseAllLarge;
            this.MnuCollapseAll.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCollapseAllSmall;
            this.MnuCollapseAll.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCollapseAllLarge;
            this.MnuCollapseAll.Name = "MnuCollapseAll";
            this.MnuCollapseAll.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuCollapseAll;
            // Collapse All repeats the same lookup inline with " -" as the replacement, so any
            // change to the shortcut format has to be made in both places.
            this.MnuCollapseAll.ShortcutKeyDisplayString = WinFormsUtils.GetShortcutKeyDisplayString(Keys.Control | Keys.D).Replace("+D", " -");
            this.MnuCollapseAll.Click += MnuCollapseAll_Click;
        }

        /// <summary>
        /// Builds the VPN drop-down from three commands and a separator, then configures each
        /// command. Each item is already in the collection when its properties are set.
        /// </summary>
        private void InitVPNMenus()
        {
            this.MnuVPN.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNSmall;
            this.MnuVPN.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNLarge;
            this.MnuVPN.Name = "MnuVPN";
            this.MnuVPN.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuVPN;

            // Visible order is the no-VPN item, the open item, the separator and the close item.
            // The separator keeps the close command apart from the two ways of opening.
            this.MnuVPN.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.MnuOpenNoVPN,
                this.MnuVPNOpen,
                this.SepVPN,
                this.MnuVPNClose,
            });

            // The no-VPN item gets a dashboard image but no ribbon images and no TextRibbon,
            // unlike the open and close items below.
            this.MnuOpenNoVPN.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNNoSmall;
            this.MnuOpenNoVPN.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNNoLarge;
            this.MnuOpenNoVPN.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardVPNNoLarge;
            this.MnuOpenNoVPN.Name = "MnuOpenNoVPN";
            this.MnuOpenNoVPN.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuOpenNoVPN;
            this.MnuOpenNoVPN.Click += MnuOpenNoVPN_Click;

            this.MnuVPNOpen.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNOpenSmall;
            this.MnuVPNOpen.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNOpenLarge;
            this.MnuVPNOpen.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardVPNOpenLarge;
            this.MnuVPNOpen.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNOpenSmall;
            this.MnuVPNOpen.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNOpenLarge;
            this.MnuVPNOpen.Name = "MnuVPNOpen";
            this.MnuVPNOpen.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuVPNOpen;
            // The open and close items take their ribbon captions from separate _Ribbon resources,
            // so the ribbon text can differ from the menu text.
            this.MnuVPNOpen.TextRibbon = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuVPNOpen_Ribbon;
            this.MnuVPNOpen.Click += MnuVPNOpen_Click;

            this.MnuVPNClose.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNCloseSmall;
            this.MnuVPNClose.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNCloseLarge;
            this.MnuVPNClose.DashboardLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardVPNCloseLarge;
            this.MnuVPNClose.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNCloseSmall;
            this.MnuVPNClose.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVPNCloseLarge;
            this.MnuVPNClose.Name = "MnuVPNClose";
            this.MnuVPNClose.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuVPNClose;
            this.MnuVPNClose.TextRibbon = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuVPNClose_Ribbon;
            // The close item is wired to its own handler, separate from the open and no-VPN
            // handlers.
            this.MnuVPNClose.Click += MnuVPNClose_Click;
        }
    }
}
