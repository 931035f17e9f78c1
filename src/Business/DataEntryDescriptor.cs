/*
 * Describes the Data Entry entry type with its ribbon images and places it in the System category
 * rather than among remote connections.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Data Entry entry type.
    /// </summary>
    public class DataEntryDescriptor : ConnectionTypeDescriptor
    {
        public DataEntryDescriptor()
            : base("Data Entry", ConnectionType.DataEntry, Resources.RibbonDataEntrySmall, Resources.RibbonDataEntryLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.System; }
        }
    }
}
