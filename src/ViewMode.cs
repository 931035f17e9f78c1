/*
 * Connection list views: all, favorite, personal, recently used and opened connections, plus
 * application tools.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ViewMode
    {
        AllConnectionView,
        FavoriteConnectionView,
        PersonalConnectionView,
        MRUConnectionView,
        OpenedConnectionView,
        ApplicationToolView
    }
}
