/*
 * Three date filters in this order: Last7Days 0, Custom 1, LastWeek 2.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DateFilter
    {
        Last7Days,
        Custom,
        LastWeek
    }
}
