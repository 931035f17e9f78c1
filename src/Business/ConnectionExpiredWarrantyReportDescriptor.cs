/*
 * Generates an HTML table of connections whose warranty has expired or will expire soon, taking
 * dates from each connection's MetaInformation. GetData opens an options dialog, saves whether
 * expired and expiring warranties should be shown, and builds a sorted list from
 * ConnectionManager.ConnectionsCache. Generate turns that list into rows, rechecking the saved
 * flags for each connection, so it relies on GetData having run first. Null data, from a cancelled
 * dialog or an empty selection, gives a result without HTML.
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
    public class ConnectionExpiredWarrantyReportDescriptor : ReportDescriptor
    {
        /// <summary>
        /// Initial selection includes both states; confirmed dialogs overwrite these, and Generate
        /// reads them when deciding which rows to emit.
        /// </summary>
        private bool showExpired = true;
        private bool showExpiring = true;

        public ConnectionExpiredWarrantyReportDescriptor()
        {
            Name = BusinessResources.ReportExpiredWarrantyList;
            ImageSmall = Resources.ReportExpiredWarrantySmall;
            ImageLarge = Resources.ReportExpiredWarrantyLarge;
            Category = ReportCategory.Expired;
        }

        public override Guid ReportID
        {
            // Parsed from a constant string on each get, giving the report one fixed identifier.
            get { return new Guid("{80875AE9-99E2-44D2-96DF-951029AB7013}"); }
        }

        public override bool IsVaultSupported
        {
            get { return true; }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            if (data == null)
            {
                // GetData returns null on cancel or when nothing was selected; the report then has
                // no HTML content.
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
                // Each of the two checks can add its own row, so one connection may produce two
                // rows when both apply and both options are on.
                if (showExpired && connection.MetaInformation.IsExpiredWarranty)
                {
                    HtmlTableRowStart(html);
                    HtmlTableColumn(html, connection.GroupMain);
                    HtmlTableColumnURL(html, connection.NameExpanded, connection);
                    HtmlTableColumn(html, FormatManager.FormatDate(connection.MetaInformation.Warranty));
                    HtmlTableColumn(html, MsgResources.NotiticationExpiredWarranty);
                    HtmlTableRowEnd(html);
                }

                if (showExpiring && connection.MetaInformation.IsExpiringWarranty)
                {
                    HtmlTableRowStart(html);
                    HtmlTableColumn(html, connection.GroupMain);
                    HtmlTableColumnURL(html, connection.NameExpanded, connection);
                    HtmlTableColumn(html, FormatManager.FormatDate(connection.MetaInformation.Warranty));
                    // Missing warranty dates fall back to today through GetValueOrDefault before
                    // the remaining time is computed.
                    HtmlTableColumn(html, FormatManager.GetRemaining(connection.MetaInformation.Warranty.GetValueOrDefault(DateTime.Today)));
                    HtmlTableRowEnd(html);
                }
            }

            HtmlTableEnd(html);
            HtmlFooter(html);
            return new ReportResult(this, html.ToString(), parameter);
        }

        protected override object GetData(ReportParameterInfo parameter)
        {
            using (var form = new FrmConnectionExpiredWarrantyReportOptions())
            {
                // On cancel, no data is returned and the previous flag values stay in place.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                showExpired = form.showExpired;
                showExpiring = form.ShowExpiring;
            }

            IEnumerable<Connection> connections = null;

            // Picks the predicate that matches the chosen states; the both-selected case uses the
            // combined check.
            if (showExpired && showExpiring)
            {
                connections =
                    ConnectionManager.ConnectionsCache.Where(connection => connection.IsExpiredOrExpiringWarranty());
            }
            else if (showExpired)
            {
                connections = ConnectionManager.ConnectionsCache.Where(connection => connection.IsExpiredWarranty());
            }
            else if (showExpiring)
            {
                connections = ConnectionManager.ConnectionsCache.Where(connection => connection.IsExpiringWarranty());
            }
            else
            {
                // Nothing selected leaves nothing to query, so the report gets null data.
                return null;
            }

            // For example, (B,x), (A,z), (A,y) are ordered as (A,y), (A,z), (B,x). ToList
            // evaluates the query at this point.
            return connections.OrderBy(connection => connection.GroupMain).ThenBy(connection => connection.NameExpanded).ToList();
        }
    }
}
