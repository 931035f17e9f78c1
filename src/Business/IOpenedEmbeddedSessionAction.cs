namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A special command offered by an embedded session view.
    /// </summary>
    public interface IOpenedEmbeddedSessionAction
    {
    }
}
