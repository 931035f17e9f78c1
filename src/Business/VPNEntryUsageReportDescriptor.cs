/*
 * Builds an HTML report that lists, for each VPN entry, the connections that use it. GetData
 * merges the VPN entries with the existing sessions exposed as VPNs, sorts them and returns a
 * List<Connection>. Generate casts that object back and writes a header, one table per VPN holding
 * a bulleted list of its linked connections, and a footer, into one StringBuilder through the
 * inherited Html helpers. The HTML string is wrapped in a ReportResult with this descriptor and
 * the parameter object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VPNEntryUsageReportDescriptor : ReportDescriptor
    {
        /// <summary>
        /// Takes the report name, icons and General category from resources.
        /// </summary>
        public VPNEntryUsageReportDescriptor()
        {
            Name = BusinessResources.ReportVPNUsage;
            ImageSmall = Properties.Resources.ReportVPNUsageSmall;
            ImageLarge = Properties.Resources.ReportVPNUsageLarge;
            Category = ReportCategory.General;
        }

        public override System.Guid ReportID
        {
            // Fixed GUID identity for this report, built anew on each call and also passed to
            // HtmlHeader.
            get { return new System.Guid("{DCB8FA7F-92E0-437E-85F2-8D80F21A683B}"); }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            if (data == null)
            {
                // Null data yields a null result rather than an empty report.
                return null;
            }

            // Needs the List<Connection> that GetData returns; any other type throws
            // InvalidCastException.
            var vpns = (List<Connection>)data;
            var builder = new StringBuilder();

            HtmlHeader(builder, Title, CssName, ReportID);

            HtmlH1(builder, Title, "Header" + Managers.ApplicationManager.Descriptor.ApplicationTag);

            foreach (var vpn in vpns)
            {
                HtmlTableStart(builder);
                // The VPN's full name heads its own table.
                HtmlTableHeader(builder, new[] { vpn.NameFull }, "HeaderRow");

                HtmlTableRowStart(builder);
                HtmlTableColumnStart(builder);

                HtmlUlStart(builder);

                // Every connection found for this VPN becomes one list item.
                var usedBy = Managers.ConnectionManager.FindVPNLinkedConnections(vpn);

                foreach (var connection in usedBy)
                {
                    HtmlLiStart(builder);
                    builder.AppendLine(connection.NameFull);
                    HtmlLiEnd(builder);
                }

                HtmlUlEnd(builder);
                HtmlTableColumnEnd(builder);
                HtmlTableRowEnd(builder);
                HtmlTableEnd(builder);
            }

            HtmlTableEnd(builder);
            HtmlFooter(builder);

            return new ReportResult(this, builder.ToString(), parameter);
        }

        protected override object GetData(ReportParameterInfo parameter)
        {
            // Copies the VPN collection into a new list, so adding the session entries does not
            // change the manager's own collection.
            var list = new List<Connection>(Managers.ConnectionManager.VPNs);
            list.AddRange(Managers.ConnectionManager.ExistingSessionAsVPNs);

            // Both sources are sorted together, so session entries interleave with VPN entries by
            // main group, then expanded name.
            return list
                   .OrderBy(connection => connection.GroupMain)
                   .ThenBy(connection => connection.NameExpanded)
                   .ToList();
        }
    }
}
