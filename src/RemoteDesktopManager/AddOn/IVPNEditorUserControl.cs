namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The editor of a VPN add-on's settings.
    /// </summary>
    public interface IVPNEditorUserControl
    {
        string DefaultName { get; }

        bool CanSaveFromControls();

        void LoadInControls(string xml, SessionAddOnEditMode sessionAddOnEditMode);

        string SaveFromControls();

        void SetControlStates();
    }
}
