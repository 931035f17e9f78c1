namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// An ImageComboBox item that stands for a header (or, without header, a separator line).
    /// </summary>
    public interface IHeaderItem
    {
        bool ShowHeader { get; }
    }
}
