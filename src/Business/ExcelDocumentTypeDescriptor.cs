/*
 * Describes the Excel document entry type. Its file-dialog filter covers .xls, .xlsx and .csv
 * files, and it picks between an embedded and an external connector for each open.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Microsoft Excel document type; files matching its filter open with it.
    /// </summary>
    public class ExcelDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public ExcelDocumentTypeDescriptor()
            : base("Microsoft Excel", DocumentConnectionType.Excel, Resources.DocumentExcelSmall, Resources.DocumentExcelLarge)
        {
        }

        public override string Filter
        {
            get { return "Excel Workbooks (*.xls;*.xlsx;*.csv)|*.xls;*.xlsx;*.csv"; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // IsEmbeddedMode decides from the entry and the requested mode. Embedded opens get
            // EmbeddedOfficeDocumentConnector and all others get DocumentConnector. The cast to
            // BaseConnector gives both branches of the conditional one type.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedOfficeDocumentConnector() : new DocumentConnector();
        }
    }
}
