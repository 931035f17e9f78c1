using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The kind of data entry of a data entry add-on; its sub type is the add-on's ID and its
    /// data is the XML the add-on keeps in the entry.
    /// </summary>
    public class DataEntryAddOnConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryAddOnConnectionTypeDescriptor(IDataEntryAddOn dataEntryAddOn)
            : base(dataEntryAddOn.Name, DataEntryConnectionType.AddOn, dataEntryAddOn.SmallImage, dataEntryAddOn.LargeImage)
        {
            this.DataEntryAddOn = dataEntryAddOn;
            this.SubType = dataEntryAddOn.AddOnID.ToString();
        }

        public IDataEntryAddOn DataEntryAddOn { get; private set; }

        public override string ExportToHtml(Connection connection, string password)
        {
            return this.DataEntryAddOn.ExportToHtml(this.GetData(connection), this.Name, password);
        }

        public override string ExportToXml(Connection connection)
        {
            return this.DataEntryAddOn.ExportToXml(this.GetData(connection));
        }

        public override string[] GetCsvColumnns(Connection connection)
        {
            return this.DataEntryAddOn.GetCsvColumnns(this.GetData(connection));
        }

        public override string[] GetCsvValues(Connection connection)
        {
            return this.DataEntryAddOn.GetCsvValues(this.GetData(connection));
        }

        private string GetData(Connection connection)
        {
            DataEntryConnectionTypeInfo info = connection.DataEntry.Find(this);
            return info == null ? string.Empty : info.Data;
        }
    }
}
