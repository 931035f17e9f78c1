using System;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Managers.Chocolatey
{
    /// <summary>
    /// Orders version strings by their numbers ("1.10" after "1.9"), falling back to the text.
    /// </summary>
    public class PackagesSorter : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            Version versionX;
            Version versionY;
            if (Version.TryParse(x, out versionX) && Version.TryParse(y, out versionY))
            {
                return versionX.CompareTo(versionY);
            }
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }
}
