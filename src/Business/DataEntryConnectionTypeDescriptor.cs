using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of data entry types.
    /// </summary>
    public abstract class DataEntryConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor<DataEntryConnectionType, FreBaseDataEntrySettings>
    {
        #region Constructors

        protected DataEntryConnectionTypeDescriptor(string name, DataEntryConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public DataEntryConnectionType ConnectionType
        {
            get { return (DataEntryConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            get { return Managers.DataEntryConnectionTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        public bool IsAddOn { get; set; }

        #endregion

        #region Methods

        public virtual FreBaseDataEntrySettings CreateEditor(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        /// <summary>
        /// Custom clipboard actions the type adds to the entry menu.
        /// </summary>
        public virtual ConnectionCustomAction[] ClipboardCustomActions
        {
            get { return new ConnectionCustomAction[0]; }
        }

        /// <summary>
        /// The read-only view of the type's data; null when the type has none.
        /// </summary>
        public virtual FreBaseDataEntrySettings CreateViewer()
        {
            return null;
        }

        /// <summary>
        /// The type's own columns of a CSV export; the values come in the same order from
        /// GetCsvValues.
        /// </summary>
        public virtual string[] GetCsvColumnns(Connection connection)
        {
            return new[] { "Host", "UserName", "Domain" };
        }

        public virtual string[] GetCsvValues(Connection connection)
        {
            return new[] { connection.Host, connection.HostUserName, connection.HostDomain };
        }

        /// <summary>
        /// The type's part of an HTML export: host and user name, and the password in a block
        /// protected by the export password when one is given.
        /// </summary>
        public virtual string ExportToHtml(Connection connection, string password)
        {
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            html.AppendFormat("<p>Host: {0}</p>", System.Web.HttpUtility.HtmlEncode(connection.Host)).AppendLine();
            html.AppendFormat("<p>UserName: {0}</p>", System.Web.HttpUtility.HtmlEncode(connection.HostUserName)).AppendLine();
            if (!string.IsNullOrEmpty(password))
            {
                html.AppendLine(Managers.HtmlExportManager.GetProtectedBlock(connection.HostPassword, password));
            }

            return html.ToString();
        }

        /// <summary>
        /// The type's own elements of an XML export; the entry itself is written by the caller.
        /// </summary>
        public virtual string ExportToXml(Connection connection)
        {
            return string.Empty;
        }

        public virtual string GetHtmlStyle()
        {
            return string.Empty;
        }

        public virtual bool IsOfType(DataEntryConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            return connectionType is DataEntryConnectionType && this.IsOfType((DataEntryConnectionType)connectionType, connectionSubType);
        }

        #endregion
    }
}
