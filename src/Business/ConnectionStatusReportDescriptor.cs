/*
 * Builds an HTML report of cached entries whose status is in a user-selected set, optionally
 * adding each entry's status message. The constructor seeds the selection from stored options or a
 * default. GetData shows an options dialog prefilled with the current choices, saves the user's
 * answers back into the fields, and returns the filtered entries sorted by group then name.
 * Generate then uses showStatusMessage to add or omit the message column, so it depends on GetData
 * having run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ConnectionStatusReportDescriptor : ReportDescriptor
    {
        /// <summary>
        /// Both fields persist across runs of the same instance, so the dialog reopens with the
        /// previous choices; nothing here writes them back to the stored options.
        /// </summary>
        private bool showStatusMessage;
        private ConnectionStatusDescriptor[] selectedConnectionStatusDescriptors;

        public ConnectionStatusReportDescriptor()
        {
            Name = BusinessResources.ReportEntryStatus;
            ImageSmall = Daldevel.RemoteDesktopManager.Properties.Resources.ReportEntryStatusSmall;
            ImageLarge = Daldevel.RemoteDesktopManager.Properties.Resources.ReportEntryStatusLarge;
            Category = ReportCategory.General;
            // An empty stored ID list falls back to the default selection; otherwise descriptors
            // are kept in manager order, and stored IDs that match no descriptor are dropped.
            if(OptionManager.Options.ConnectionStatusReportSelectedStatusIDs.Length == 0)
                selectedConnectionStatusDescriptors = DefaultStatusSelection;
            else
                selectedConnectionStatusDescriptors = ConnectionStatusManager.ConnectionStatusDecriptors.Where(
                    descriptor => OptionManager.Options.ConnectionStatusReportSelectedStatusIDs.Any(s => descriptor.ID == s)).ToArray();
        }

        public static ConnectionStatusDescriptor[] DefaultStatusSelection
        {
            get {
                // The default is every descriptor except the one with this fixed ID, which GetData
                // also matches against entries with an empty status.
                return ConnectionStatusManager.ConnectionStatusDecriptors.Where(c => c.ID != "{B299F468-BC24-43cb-9417-4FEDFC813E7C}").ToArray();
            }
        }

        public override System.Guid ReportID
        {
            get { return new Guid("{D44353D2-5CB2-4151-B847-100E1D34AF50}"); }
        }

        public override bool IsVaultSupported
        {
            get { return true; }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            // Null data gives a result without content, which the base Execute treats as failure.
            if (data == null) return new ReportResult(this, null, parameter);

            List<Connection> entries = (List<Connection>)data;

            StringBuilder main = new StringBuilder();
            HtmlHeader(main, this.Title, this.CssName, this.ReportID);

            HtmlH1(main, this.Title, "Header" + ApplicationManager.Descriptor.ApplicationTag, null);
            HtmlTableStart(main);

            if (showStatusMessage)
            {
                HtmlTableHeader(main, new[] { UIResources.lblGroupFolder, UIResources.lblName, UIResources.lblStatus, UIResources.lblMessage }, "HeaderRow");
            }
            else
            {
                HtmlTableHeader(main, new[] { UIResources.lblGroupFolder, UIResources.lblName, UIResources.lblStatus }, "HeaderRow");
            }

            foreach (var entry in entries)
            {
                HtmlTableRowStart(main);

                HtmlTableColumn(main, WebUtility.HtmlEncode(entry.GroupMain));
                HtmlTableColumnURL(main, entry.NameExpanded, entry);
                HtmlTableColumn(main, WebUtility.HtmlEncode(ConnectionStatusManager.GetConnectionStatusText(entry.Status)));

                // The extra cell mirrors the four-column header chosen above, keeping header and
                // rows aligned.
                if (showStatusMessage)
                {
                    HtmlTableColumn(main, WebUtility.HtmlEncode(entry.StatusMessage));
                }

                HtmlTableRowEnd(main);
            }

            HtmlTableEnd(main);
            HtmlFooter(main);

            return new ReportResult(this, main.ToString(), parameter);
        }


        protected override object GetData(ReportParameterInfo parameter)
        {
            using (var frmTest = new FrmConnectionStatusReportOptions())
            {
                frmTest.ShowStatusMessage = showStatusMessage;
                frmTest.SelectedConnectionStatusDescriptors = selectedConnectionStatusDescriptors;
                if (frmTest.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                showStatusMessage = frmTest.ShowStatusMessage;
                selectedConnectionStatusDescriptors = frmTest.SelectedConnectionStatusDescriptors;
            }

            // An entry matches when its status equals a selected ID, and selecting the fixed-ID
            // descriptor also matches entries whose status is null or empty. For example, with
            // only that descriptor selected, an entry with an empty status is listed and an entry
            // with any other status is not.
            return ConnectionManager.ConnectionsCache.Where(
                    connection => selectedConnectionStatusDescriptors.Any(
                    SelectedStatus => connection.Status == SelectedStatus.ID ||
                        (SelectedStatus.ID == "{B299F468-BC24-43cb-9417-4FEDFC813E7C}" && string.IsNullOrEmpty(connection.Status))))
                    .OrderBy(connection => connection.GroupMain)
                    .ThenBy(connection => connection.NameExpanded)
                    .ToList();
        }
    }
}
