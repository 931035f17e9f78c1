using Daldevel.RemoteDesktopManager.Business;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on tool run on one entry.
    /// </summary>
    public interface ISessionToolAddOn : IAddOn
    {
        string MenuText { get; }

        ToolExecuteResult Execute(ISession session);

        bool IsEnabled(ISession session);
    }
}
