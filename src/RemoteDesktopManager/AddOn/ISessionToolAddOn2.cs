using Daldevel.RemoteDesktopManager.Business;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on tool that can run on several entries at once.
    /// </summary>
    public interface ISessionToolAddOn2 : ISessionToolAddOn
    {
        bool SupportMultiSelect { get; }

        ToolExecuteResult[] Execute(ISession[] sessions);

        bool IsEnabled(ISession[] sessions);
    }
}
