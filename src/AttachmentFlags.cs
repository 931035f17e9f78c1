namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Flags column of a stored attachment.
    /// </summary>
    [System.Flags]
    public enum AttachmentFlags
    {
        None = 0,
        Encrypted = 1
    }
}
