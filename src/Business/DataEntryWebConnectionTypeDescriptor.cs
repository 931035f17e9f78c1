/*
 * Registers the Web kind of data entry with its web images. Type matching and exports come
 * unchanged from the base.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Web kind of data entry.
    /// </summary>
    public class DataEntryWebConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryWebConnectionTypeDescriptor()
            : base("Web", DataEntryConnectionType.Web, Resources.DataEntryWebSmall, Resources.DataEntryWebLarge)
        {
        }

    }
}
