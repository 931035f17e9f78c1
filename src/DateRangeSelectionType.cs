/*
 * Three range selections: After 0, Before 1, Between 2, in declared order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DateRangeSelectionType
    {
        After,
        Before,
        Between
    }
}
