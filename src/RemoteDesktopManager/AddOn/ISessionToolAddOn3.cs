using System.Drawing;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on tool with its own images for the ribbon and the dashboard.
    /// </summary>
    public interface ISessionToolAddOn3 : ISessionToolAddOn2
    {
        Image DashboardLargeImage { get; }

        Image DashboardSmallImage { get; }

        Image RibbonLargeImage { get; }

        Image RibbonSmallImage { get; }
    }
}
