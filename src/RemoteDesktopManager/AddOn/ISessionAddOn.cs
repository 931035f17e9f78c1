using System.Diagnostics;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on that brings an entry type: its editor, and how an entry opens (embedded in a
    /// tab or as an outside program).
    /// </summary>
    public interface ISessionAddOn : IAddOn
    {
        SessionAddOnConnectionCategory ConnectionCategory { get; }

        string[] Keywords { get; }

        bool SupportEmbedded { get; }

        bool SupportExternal { get; }

        Process ConnectExternal(string parameters);

        ISessionEditorUserControl CreateEditor();

        IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters);
    }
}
