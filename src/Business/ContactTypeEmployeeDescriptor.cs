/*
 * Describes the Employee contact type, with the ribbon contact images and the base's null editor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Employee kind of contact.
    /// </summary>
    public class ContactTypeEmployeeDescriptor : ContactTypeDescriptor
    {
        public ContactTypeEmployeeDescriptor()
            : base("Employee", ContactConnectionType.Employee, Resources.RibbonContactSmall, Resources.RibbonContactLarge)
        {
        }

    }
}
