namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// A view shown inside the program that can take the keyboard focus.
    /// </summary>
    public interface IEmbedded
    {
        void FocusContent(bool force);
    }
}
