/*
 * Builds an HTML report that lists, for each credential entry, the connections linked to it.
 * GetData takes the credential entries from the connection manager, sorts them and returns them as
 * a List<Connection>. Generate gets that list back as an untyped object and casts it. It then
 * writes a header, one table per credential holding a bulleted list of linked connections, and a
 * footer, all into a single StringBuilder through the inherited Html helpers. The HTML text is
 * returned in a ReportResult together with this descriptor and the parameter object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialEntryUsageReportDescriptor : ReportDescriptor
    {
        /// <summary>
        /// Sets the display name, the small and large icons and the General category from
        /// resources.
        /// </summary>
        public CredentialEntryUsageReportDescriptor()
        {
            Name = BusinessResources.ReportCredentialUsage;
            ImageSmall = Properties.Resources.ReportCredentialUsageSmall;
            ImageLarge = Properties.Resources.ReportCredentialUsageLarge;
            Category = ReportCategory.General;
        }

        public override System.Guid ReportID
        {
            // A new Guid is built on each call, but its value never changes, so this report always
            // has the same identity; HtmlHeader also receives it.
            get { return new System.Guid("{9DD96F70-7940-4B4E-BFEA-F099AC37D5C5}"); }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            if (data == null)
            {
                // No data gives a null result rather than an empty report.
                return null;
            }

            // The cast needs a List<Connection>, which is what GetData returns; any other type
            // throws InvalidCastException.
            var credentials = (List<Connection>) data;
            var builder = new StringBuilder();

            HtmlHeader(builder, Title, CssName, ReportID);

            HtmlH1(builder, Title, "Header" + Managers.ApplicationManager.Descriptor.ApplicationTag);

            foreach (var credential in credentials)
            {
                HtmlTableStart(builder);
                // The credential's full name becomes the single header cell of its table.
                HtmlTableHeader(builder, new[] { credential.NameFull }, "HeaderRow");

                HtmlTableRowStart(builder);
                HtmlTableColumnStart(builder);

                HtmlUlStart(builder);

                // Each connection returned here becomes one list item under this credential.
                var usedBy = Managers.ConnectionManager.FindLinkedConnections(credential);
                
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
            // Sorts by main group, then by expanded name within a group; ToList produces the
            // List<Connection> that Generate casts to.
            return Managers.ConnectionManager.Credentials
                          .OrderBy(connection => connection.GroupMain)
                          .ThenBy(connection => connection.NameExpanded)
                          .ToList();
        }
    }
}
