/*
 * Describes the Computer entry type in the System category. All other members keep the base class
 * defaults, so CreateConnector returns null.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Computer entry type.
    /// </summary>
    public class ComputerDescriptor : ConnectionTypeDescriptor
    {
        public ComputerDescriptor()
            : base("Computer", ConnectionType.Computer, Resources.SessionComputerSmall, Resources.SessionComputerLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.System; }
        }
    }
}
