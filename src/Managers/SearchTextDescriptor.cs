/*
 * Matches a text taken from a connection against the search value, using the comparison option and
 * case setting in SearchItemData. GetText returns null here, so this class includes no connection
 * until a subclass supplies the text.
 */
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Frames;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchTextDescriptor : SearchDescriptor
    {

        public override bool IsIncluded(SearchItemData data, Connection connection)
        {
            if (data == null || connection == null)
                return false;

            string val1 = this.GetText(connection);
            string val2 = data.Value;

            // A connection with no text is excluded under every option.
            if (string.IsNullOrEmpty(val1))
                return false;
                 
            // Case-insensitive matching lowercases both strings with the current culture. For
            // example, "Server01" and "server01" then compare equal.
            if(!data.CaseSensitive)
            {
                val1 = val1.ToLower();
                val2 = val2.ToLower();
            }

            switch(data.ExpressionOption)
            {
                case SearchItemText.Contains:
                    return val1.Contains(val2);
                case SearchItemText.StartsWith:
                    return val1.StartsWith(val2);
                case SearchItemText.EndsWith:
                    return val1.EndsWith(val2);
                // Any option other than the three listed falls back to an exact match of the whole
                // string.
                default:
                    return val1 == val2;
            }
        }

        protected virtual string GetText(Connection connection)
        {
            return null;    
        }
    }
}
