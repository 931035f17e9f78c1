using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// One of the kinds of data a data entry holds (web, credential, bank info...), stored in the
    /// entry's XML.
    /// </summary>
    public class DataEntryConnectionTypeInfo
    {
        /// <summary>
        /// For the XML serializer.
        /// </summary>
        public DataEntryConnectionTypeInfo()
            : this(DataEntryConnectionType.Default, string.Empty)
        {
        }

        public DataEntryConnectionTypeInfo(DataEntryConnectionType dataEntryConnectionType, string subConnectionType = null)
        {
            this.DataEntryConnectionType = dataEntryConnectionType;
            this.SubConnectionType = subConnectionType ?? string.Empty;
            this.Data = string.Empty;
        }

        /// <summary>
        /// Settings of the type kept as XML, for types that store more than the entry holds.
        /// </summary>
        [DefaultValue("")]
        public string Data { get; set; }

        public DataEntryConnectionType DataEntryConnectionType { get; set; }

        [DefaultValue("")]
        public string SubConnectionType { get; set; }
    }
}
