namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Item of a combo box: the text shown and the value it stands for.
    /// </summary>
    public class SimpleComboBoxValue
    {
        public SimpleComboBoxValue(string displayName, object data)
        {
            DisplayName = displayName;
            Data = data;
        }

        public object Data { get; private set; }

        public string DisplayName { get; private set; }

        public override string ToString()
        {
            return DisplayName ?? string.Empty;
        }
    }
}
