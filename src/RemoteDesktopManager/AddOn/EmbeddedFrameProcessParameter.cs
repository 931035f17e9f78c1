namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// What an add-on hands the program to show an outside program's window in a tab.
    /// </summary>
    public class EmbeddedFrameProcessParameter
    {
    }
}
