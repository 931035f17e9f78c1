using System;
using System.Drawing;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// What every add-on tells the program about itself.
    /// </summary>
    public interface IAddOn
    {
        string AddOnDescription { get; }

        Guid AddOnID { get; }

        string AddOnVersion { get; }

        Image LargeImage { get; }

        string Name { get; }

        Image SmallImage { get; }
    }
}
