/*
 * Registers the Other kind of data entry. Having no overrides, it relies on the base for type
 * matching, CSV columns and HTML export.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Other kind of data entry.
    /// </summary>
    public class DataEntryOtherConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryOtherConnectionTypeDescriptor()
            : base("Other", DataEntryConnectionType.Other, Resources.DataEntryOtherSmall, Resources.DataEntryOtherLarge)
        {
        }

    }
}
