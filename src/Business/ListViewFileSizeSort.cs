/*
 * Sorts list view entries by file size. Each display string is converted back to a number by
 * UIManager.GetFileSizeFromDisplay, and the result is 1, -1 or 0, so sizes compare as numbers
 * rather than as text.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ListViewFileSizeSort : IListViewSorter
    {
        public int Compare(string lhs, string rhs)
        {
            var one = UIManager.GetFileSizeFromDisplay(lhs);
            var two = UIManager.GetFileSizeFromDisplay(rhs);
            
            if (one > two)
            {
                return 1;
                
            }
            
            if (one < two)
            {
                return -1;
                
            }
            
            return 0;
        }
    }
}
