/*
 * Builds an HTML report of connections whose passport has expired or is about to expire. GetData
 * shows an options dialog, stores the two checkbox choices in instance fields, then filters
 * ConnectionManager.ConnectionsCache and sorts the matches by group and name. Generate expects
 * that List<Connection> and reads the same fields again to decide which rows to write. GetData
 * must therefore run before Generate for the rows to match the filter. A cancelled dialog or both
 * options switched off yields null data, and then a result with no HTML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using BusinessResources = Daldevel.RemoteDesktopManager.Properties.BusinessResources;
using Resources = Daldevel.RemoteDesktopManager.Properties.Resources;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ConnectionExpiredPassportReportDescriptor : ReportDescriptor
    {
        /// <summary>
        /// Both flags start true and are overwritten by each confirmed options dialog. Because they
        /// are instance fields, the last choices carry over to the next run of the same descriptor
        /// and are read again by Generate.
        /// </summary>
        private bool showExpired = true;
        private bool showExpiring = true;

        public ConnectionExpiredPassportReportDescriptor()
        {
            Name = BusinessResources.ReportExpiredPassportList;
            ImageSmall = Resources.ReportExpiredPassportSmall;
            ImageLarge = Resources.ReportExpiredPassportLarge;
            Category = ReportCategory.Expired;
        }

        public override bool IsVaultSupported
        {
            get { return true; }
        }

        public override Guid ReportID
        {
            // A new Guid is parsed on every get, but from a fixed string, so the report ID stays
            // the same across calls and runs.
            get { return new Guid("{4CDF3218-5170-4661-ACAE-7291835DCF45}"); }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            // Null comes from GetData when the dialog was cancelled or neither status was
            // selected; the result then carries no HTML.
            if (data == null)
            {
                return new ReportResult(this, null, parameter);
            }

            List<Connection> connections = (List<Connection>)data;

            StringBuilder html = new StringBuilder();
            HtmlHeader(html, Title, CssName, ReportID);
            HtmlH1(html, Title, "Header" + ApplicationManager.Descriptor.ApplicationTag);

            HtmlTableStart(html);
            HtmlTableHeader(html, new[] { UIResources.lblGroupFolder, UIResources.lblName, UIResources.lblExpiration, UIResources.lblStatus }, "HeaderRow");

            foreach (var connection in connections)
            {
                // A connection can add up to two rows, one for each enabled status it matches. The
                // expired row shows a fixed notice, while the expiring row shows the time
                // remaining.
                if (showExpired && connection.DataEntry.IsExpiredPassport)
                {
                    HtmlTableRowStart(html);
                    HtmlTableColumn(html, connection.GroupMain);
                    HtmlTableColumnURL(html, connection.NameExpanded, connection);
                    HtmlTableColumn(html, FormatManager.FormatDate(connection.DataEntry.PassportExpiration));
                    HtmlTableColumn(html, MsgResources.NotiticationExpiredPassport);
                    HtmlTableRowEnd(html);
                }

                if (showExpiring && connection.DataEntry.IsExpiringPassport)
                {
                    HtmlTableRowStart(html);
                    HtmlTableColumn(html, connection.GroupMain);
                    HtmlTableColumn(html, connection.NameExpanded);
                    HtmlTableColumn(html, FormatManager.FormatDate(connection.DataEntry.PassportExpiration));
                    HtmlTableColumn(html, FormatManager.GetRemaining(connection.DataEntry.PassportExpiration));
                    HtmlTableRowEnd(html);
                }
            }

            HtmlTableEnd(html);
            HtmlFooter(html);
            return new ReportResult(this, html.ToString(), parameter);
        }

        protected override object GetData(ReportParameterInfo parameter)
        {
            using (var form = new FrmConnectionExpiredPassportReportOptions())
            {
                // Cancelling returns no data and leaves the flags from the previous run as they
                // were.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                showExpired = form.ShowExpired;
                showExpiring = form.ShowExpiring;
            }

            IEnumerable<Connection> connections = null;

            if (showExpired && showExpiring)
            {
                connections =
                    ConnectionManager.ConnectionsCache.Where(connection =>
                                                             connection.IsExpiredOrExpiringPassport());

            }
            else if (showExpired)
            {
                connections = ConnectionManager.ConnectionsCache.Where(connection => connection.IsExpiredPassport());
            }
            else if (showExpiring)
            {
                connections = ConnectionManager.ConnectionsCache.Where(connection => connection.IsExpiringPassport());
            }
            else
            {
                // With both options cleared there is nothing to list, so no query is built.
                return null;
            }

            // Sorts by group, then by expanded name, and ToList runs the deferred filter
            // immediately. For example, (B,x), (A,z), (A,y) become (A,y), (A,z), (B,x).
            return connections.OrderBy(connection => connection.GroupMain).ThenBy(connection => connection.NameExpanded).ToList();
        }
    }
}
