/*
 * Contact kinds, from None and Default to Company, Customer, Employee, Family, Supplier and
 * Support.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ContactConnectionType
    {
        None,
        Default,
        Company,
        Customer,
        Employee,
        Family,
        Supplier,
        Support
    }
}
