/*
 * The two-argument load first stores the entry and edit mode through Initialize, then runs the
 * base load, which calls SetControlStates.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Shortcut page of the entry editor.
    /// </summary>
    public class FreConnectionShortcutPanel : FreConnectionPanel
    {
        public void LoadConnectionInControls(Connection connection, ConnectionEditMode connectionEditMode)
        {
            Initialize(connection, connectionEditMode);
            LoadConnectionInControls(connection);
        }
    }
}
