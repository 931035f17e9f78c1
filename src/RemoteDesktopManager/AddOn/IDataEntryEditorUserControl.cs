namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The editor of a data entry add-on: loads the entry's XML into its fields and saves it back.
    /// </summary>
    public interface IDataEntryEditorUserControl
    {
        string DefaultName { get; }

        bool ReadOnly { get; set; }

        bool CanSaveFromControls();

        void LoadInControls(string xml, SessionAddOnEditMode sessionMode);

        string SaveFromControls();

        void SetControlStates();
    }
}
