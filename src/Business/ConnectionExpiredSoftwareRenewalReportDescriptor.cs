/*
 * Produces an HTML list of connections whose software renewal has expired or is coming due.
 * GetData asks the user through an options dialog which of the two states to include, keeps those
 * choices in fields, and returns matching entries from ConnectionManager.ConnectionsCache sorted
 * by group and then name. Generate casts that data back to List<Connection> and writes a table,
 * checking the same flags per connection. The call order matters: the flags Generate reads are
 * those set by the latest confirmed dialog.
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
    public class ConnectionExpiredSoftwareRenewalReportDescriptor : ReportDescriptor
    {
        /// <summary>
        /// Defaults to including both states; each OK on the options dialog replaces these values,
        /// and they persist on this instance for later runs.
        /// </summary>
        private bool showExpired = true;
        private bool showExpiring = true;

        public ConnectionExpiredSoftwareRenewalReportDescriptor()
        {
            Name = BusinessResources.ReportExpiredSoftwareRenewalList;
            ImageSmall = Resources.ReportExpiredSoftwareSmall;
            ImageLarge = Resources.ReportExpiredSoftwareLarge;
            Category = ReportCategory.Expired;
        }

        public override Guid ReportID
        {
            // The ID is rebuilt from the same literal on each access, so it is stable for every
            // caller.
            get { return new Guid("{05C7C42E-4004-4215-986F-EE12838C37EE}"); }
        }

        public override bool IsVaultSupported
        {
            get { return true; }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            // No data means the dialog was cancelled or both states were deselected, so the report
            // is returned empty rather than as a header-only table.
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
                // Expired entries get a fixed status message in the last column.
                if (showExpired && connection.DataEntry.IsExpiredSoftwareRenewal)
                {
                    HtmlTableRowStart(html);
                    HtmlTableColumn(html, connection.GroupMain);
                    HtmlTableColumn(html, connection.NameExpanded);
                    HtmlTableColumn(html, FormatManager.FormatDate(connection.DataEntry.SoftwareExpiration));
                    HtmlTableColumn(html, MsgResources.NotiticationExpiredRenewal);
                    HtmlTableRowEnd(html);
                }

                // Expiring entries instead show how much time is left before the renewal date.
                if (showExpiring && connection.DataEntry.IsExpiringSoftwareRenewal)
                {
                    HtmlTableRowStart(html);
                    HtmlTableColumn(html, connection.GroupMain);
                    HtmlTableColumnURL(html, connection.NameExpanded, connection);
                    HtmlTableColumn(html, FormatManager.FormatDate(connection.DataEntry.SoftwareExpiration));
                    // GetValueOrDefault(DateTime.Today) substitutes today's date when no
                    // expiration is stored, so GetRemaining always receives a concrete DateTime.
                    HtmlTableColumn(html, FormatManager.GetRemaining(connection.DataEntry.SoftwareExpiration.GetValueOrDefault(DateTime.Today)));
                    HtmlTableRowEnd(html);
                }
            }

            HtmlTableEnd(html);
            HtmlFooter(html);
            return new ReportResult(this, html.ToString(), parameter);
        }

        protected override object GetData(ReportParameterInfo parameter)
        {
            using (var form = new FrmConnectionExpiredSoftwareRenewalReportOptions())
            {
                // Any result other than OK aborts the report and keeps the earlier flag values.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                showExpired = form.showExpired;
                showExpiring = form.ShowExpiring;
            }
            
            IEnumerable<Connection> connections = null;

            // The combined predicate is used when both boxes are ticked, so a single pass over the
            // cache covers both states.
            if (showExpired && showExpiring)
            {
                connections =
                    ConnectionManager.ConnectionsCache.Where(connection => connection.IsExpiredOrExpiringSoftwareRenewal());

            }
            else if (showExpired)
            {
                connections = ConnectionManager.ConnectionsCache.Where(connection => connection.IsExpiredSoftwareRenewal());
            }
            else if (showExpiring)
            {
                connections = ConnectionManager.ConnectionsCache.Where(connection => connection.IsExpiringSoftwareRenewal());
            }
            else
            {
                // Neither state selected: returning null makes Generate produce an empty result.
                return null;
            }

            // Groups first, then names within a group. ToList evaluates the filter over the cache
            // now and fixes the list that Generate receives.
            return connections.OrderBy(connection => connection.GroupMain).ThenBy(connection => connection.NameExpanded).ToList();
        }
    }
}
