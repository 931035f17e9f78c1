namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The editor of an entry type add-on: loads the add-on's settings (XML) into its fields and
    /// saves them back.
    /// </summary>
    public interface ISessionEditorUserControl
    {
        string DefaultName { get; }

        bool CanSaveFromControls();

        void LoadInControls(string xml, SessionAddOnEditMode sessionMode);

        void NotifyEmbeddedModeChanged(bool embeddedMode);

        void NotifyNameChanged(string name);

        string SaveFromControls();

        void SetControlStates();
    }
}
