/*
 * Builds an HTML report of expired connections. GetData takes the cached connections that
 * ConnectionStatusManager.IsExpired accepts, sorts them by main group and then by expanded name,
 * and returns them as a List<Connection>. Generate expects that list as its data argument. It
 * writes a header, a title, and a four-column table with one row per connection, then a footer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class ConnectionExpiredReportDescriptor : ReportDescriptor
	{
		public ConnectionExpiredReportDescriptor()
		{
			Name = BusinessResources.ReportExpiredEntryList;
			ImageSmall = Resources.ReportExpiredSmall;
			ImageLarge = Resources.ReportExpiredLarge;
		}

		/// <summary>
		/// Returns true unconditionally.
		/// </summary>
		public override bool IsVaultSupported
		{
			get
			{
				return true;
			}
		}

		protected override ReportResult Generate(object data, ReportParameterInfo parameter)
		{
			// Null data produces no report at all, not an empty table.
			if (data == null) return null;

			// The cast needs exactly the List<Connection> that GetData returns; any other type
			// throws InvalidCastException here.
			var lst = (List<Connection>)data;

			var sb = new StringBuilder();

			HtmlHeader(sb, Title, "ReportCss", ReportID);
			HtmlH1(sb, Title, "Header" + ApplicationManager.Descriptor.ApplicationTag);

			HtmlTableStart(sb);
			HtmlTableHeader(sb, new[] { Properties.UIResources.lblGroupFolder, Properties.UIResources.lblName, Properties.UIResources.lblExpiration, Properties.UIResources.lblStatus }, "HeaderRow");

			foreach (var connection in lst)
			{
				HtmlTableRowStart(sb);

				HtmlTableColumn(sb, connection.GroupMain);
				HtmlTableColumn(sb, connection.NameExpanded);
				// The expiration cell is filled from the connection's MetaInformation.
				HtmlTableColumn(sb, FormatManager.FormatDate(connection.MetaInformation.Expiration));
				HtmlTableColumn(sb, ConnectionStatusManager.GetConnectionStatusText(connection.Status));
				
				HtmlTableRowEnd(sb);
			}

			HtmlTableEnd(sb);

			HtmlFooter(sb);

			return new ReportResult(this, sb.ToString(), parameter);
		}

		protected override object GetData(ReportParameterInfo parameter)
		{
			var connections = ConnectionManager.ConnectionsCache.Where(ConnectionStatusManager.IsExpired);

			// ToList materialises the sorted result so that Generate can cast it. For groups "B"
			// and "A", every "A" row comes first, and rows within a group are ordered by name.
			return connections.OrderBy(connection => connection.GroupMain).ThenBy(connection => connection.NameExpanded).ToList();
		}
	}
}
