/*
 * Builds an HTML report of entries that are expired, about to expire, or both, as chosen in an
 * options dialog. GetData shows the dialog, stores the two choices in fields, and returns the
 * matching cached connections sorted by group then name. It returns null on cancel or when neither
 * box is ticked, which stops the base Execute before Generate runs. Generate reads the same fields
 * to decide which rows to write, so it relies on GetData having run first. The base Refresh calls
 * GetData again, so the dialog reappears on every refresh.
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
    public class ConnectionExpiredEntryReportDescriptor : ReportDescriptor
    {

        /// <summary>
        /// Both flags start as true and keep the last dialog choice between runs of the same
        /// descriptor instance; they drive both the filter in GetData and the row selection in
        /// Generate.
        /// </summary>
        private bool showExpired = true;
        private bool showExpiring = true;

        public ConnectionExpiredEntryReportDescriptor()
        {
            Name = BusinessResources.ReportExpiredEntryList;
            ImageSmall = Daldevel.RemoteDesktopManager.Properties.Resources.ReportExpiredEntrySmall;
            ImageLarge = Daldevel.RemoteDesktopManager.Properties.Resources.ReportExpiredEntryLarge;
            Category = ReportCategory.Expired;
        }

        public override bool IsVaultSupported
        {
            get { return true; }
        }

        public override System.Guid ReportID
        {
            get { return new Guid("{B30F6C4A-0967-466B-BC4B-3F3253B3CCBD}"); }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            // Null data yields a result with no content, which the base Execute treats as failure,
            // so no viewer opens.
            if (data == null) return new ReportResult(this, null, parameter);

            List<Connection> entries = (List<Connection>)data;

            StringBuilder main = new StringBuilder();
            HtmlHeader(main, this.Title, this.CssName, this.ReportID);

            HtmlH1(main, this.Title, "Header" + ApplicationManager.Descriptor.ApplicationTag, null);
            HtmlTableStart(main);
            HtmlTableHeader(main, new[] { UIResources.lblGroupFolder, UIResources.lblName, UIResources.lblExpiration, UIResources.lblStatus}, "HeaderRow");

            foreach (var connection in entries)
            {
                if (showExpired && ConnectionStatusManager.IsExpired(connection))
                {
                    HtmlTableRowStart(main);

                    HtmlTableColumn(main, WebUtility.HtmlEncode(connection.GroupMain));
                    HtmlTableColumnURL(main, connection.NameExpanded, connection);
                    HtmlTableColumn(main, FormatManager.FormatDate(connection.MetaInformation.Expiration, false));
                    HtmlTableColumn(main, WebUtility.HtmlEncode(ConnectionStatusManager.GetConnectionStatusText(connection.Status)));

                    HtmlTableRowEnd(main);
                }

                if (showExpiring && ConnectionStatusManager.IsExpiring(connection))
                {
                    HtmlTableRowStart(main);

                    HtmlTableColumn(main, WebUtility.HtmlEncode(connection.GroupMain));
                    HtmlTableColumnURL(main, connection.NameExpanded, connection);
                    HtmlTableColumn(main, FormatManager.FormatDate(connection.MetaInformation.Expiration, false));
                    // For expiring rows the fourth column shows time left instead of status text;
                    // a missing expiration date falls back to today, so the remaining time is
                    // measured against the current date rather than throwing.
                    HtmlTableColumn(main, FormatManager.GetRemaining(connection.MetaInformation.Expiration.GetValueOrDefault(DateTime.Today), false));

                    HtmlTableRowEnd(main);
                }
            }

            HtmlTableEnd(main);
            HtmlFooter(main);

            return new ReportResult(this, main.ToString(), parameter);
        }

        protected override object GetData(ReportParameterInfo parameter)
        {
            using (var frmTest = new FrmConnectionExpiredEntryReportOptions())
            {
                if (frmTest.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                showExpired = frmTest.showExpired;
                showExpiring = frmTest.ShowExpiring;
            }

            IEnumerable<Connection> filteredConnectionCache;

            // With both options set, one combined predicate is used, so each connection appears
            // once in the returned list.
            if (showExpired && showExpiring)
            {
                filteredConnectionCache = ConnectionManager.ConnectionsCache.Where(ConnectionStatusManager.IsExpiredOrExpiringConnection);
            } else if (showExpired) {
                filteredConnectionCache = ConnectionManager.ConnectionsCache.Where(ConnectionStatusManager.IsExpired);
            } else if (showExpiring) {
                filteredConnectionCache = ConnectionManager.ConnectionsCache.Where(ConnectionStatusManager.IsExpiring);
            }
            else
            {
                // Neither option chosen returns null, so no report is produced.
                return null;
            }

            return filteredConnectionCache.OrderBy(connection => connection.GroupMain)
                                          .ThenBy(connection => connection.NameExpanded)
                                          .ToList();

        }

    }
}
