/*
 * Visibility setting of a UI element: Default, AlwaysVisible or Never.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum UIElementVisibility
    {
        Default,
        AlwaysVisible,
        Never
    }
}
