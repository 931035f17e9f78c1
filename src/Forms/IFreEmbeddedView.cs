namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Marks a form that can also be shown inside the main window as the view of an entry.
    /// </summary>
    public interface IFreEmbeddedView
    {
    }
}
