using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// An item that an ImageComboBox draws with its image.
    /// </summary>
    public interface IImageItem
    {
        Image Image { get; }
    }
}
