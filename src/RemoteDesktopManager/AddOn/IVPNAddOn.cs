namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on that opens and closes a VPN from its settings.
    /// </summary>
    public interface IVPNAddOn : IAddOn
    {
        bool Close(string vpnName, string parameters);

        IVPNEditorUserControl CreateEditor();

        VPNOpenResult Open(string parameters);
    }
}
