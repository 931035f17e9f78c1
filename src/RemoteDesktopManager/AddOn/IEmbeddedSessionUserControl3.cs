using Daldevel.RemoteDesktopManager.Business;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An embedded control that can refuse closing, reconnect and offer its own commands.
    /// </summary>
    public interface IEmbeddedSessionUserControl3 : IEmbeddedSessionUserControl
    {
        bool CanClose { get; }

        IOpenedEmbeddedSessionAction[] SpecialCommands { get; }

        void Disconnecting();

        void Reconnect();
    }
}
