/*
 * Builds an HTML table of every cached entry that is not a group, listing its group folder, a link
 * that opens the entry, and its description. GetData filters the cache and sorts it by group then
 * name; Generate turns that list into the page, and the base Execute opens it in the embedded
 * viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ConnectionReportDescriptor : ReportDescriptor
    {
        public ConnectionReportDescriptor()
        {
            Name = BusinessResources.ReportEntryList;
            ImageSmall = Daldevel.RemoteDesktopManager.Properties.Resources.ReportEntryListSmall;
            ImageLarge = Daldevel.RemoteDesktopManager.Properties.Resources.ReportEntryListLarge;
        }

        public override System.Guid ReportID
        {
            get { return new Guid("{42B53A77-0076-4112-87DD-D284AD5F3F0B}"); }
        }

        public override bool IsVaultSupported
        {
            get { return true; }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            // Null data returns a null result, which the base Execute treats as failure and
            // Refresh hands straight back to its caller.
            if (data == null) return null;

            var entries = (List<Connection>)data;

            var main = new StringBuilder();
            HtmlHeader(main, this.Title, this.CssName, this.ReportID);

            HtmlH1(main, this.Title, "Header" + ApplicationManager.Descriptor.ApplicationTag, null);
            HtmlTableStart(main);
            HtmlTableHeader(main, new[] { UIResources.lblGroupFolder, UIResources.lblName, UIResources.lblDescription }, "HeaderRow");


            foreach (var entry in entries)
            {
                HtmlTableRowStart(main);

                HtmlTableColumn(main, WebUtility.HtmlEncode(entry.GroupMain));
                // The link target comes from the protocol handler for this entry;
                // HtmlTableColumnURL encodes the name itself, so it is passed unencoded here.
                HtmlTableColumnURL(main, entry.NameExpanded, entry);
                HtmlTableColumn(main, WebUtility.HtmlEncode(entry.Description));

                HtmlTableRowEnd(main);
            }

            HtmlTableEnd(main);
            HtmlFooter(main);

            return new ReportResult(this, main.ToString(), parameter);
        }

        protected override object GetData(ReportParameterInfo parameter)
        {
            // No dialog is shown, so this never returns null, and an empty cache still yields a
            // page containing only the header row.
            return ConnectionManager.ConnectionsCache.Where(connection => !ConnectionManager.IsGroupType(connection, false))
                                                     .OrderBy(connection => connection.GroupMain)
                                                     .ThenBy(connection => connection.NameExpanded)
                                                     .ToList();
        }

    }
}
