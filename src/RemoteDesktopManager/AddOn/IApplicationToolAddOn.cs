using Daldevel.RemoteDesktopManager.Business;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on tool of the program itself, run from the tools menu without an entry.
    /// </summary>
    public interface IApplicationToolAddOn : IAddOn
    {
        string MenuText { get; }

        ToolExecuteResult Execute();
    }
}
