/*
 * Base for yes/no search criteria: IsIncluded compares GetBool for the connection with the
 * criterion's BoolValue. The default GetBool returns true, so with this class alone BoolValue true
 * matches every connection and false matches none. It derives from SearchTextDescriptor but
 * replaces the text test with this comparison.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchBoolDescriptor : SearchTextDescriptor
    {
        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreBaseSearchItem();
           return item;
        }

        public override bool IsIncluded(SearchItemData data, Connection connection)
        {
            if (data == null || connection == null)
            {
                // A missing criterion or connection never matches.
                return false;
            }

            var connectionBoolValue = GetBool(connection);
            var boolValue = data.BoolValue;

            return connectionBoolValue == boolValue;
        }

        protected virtual bool GetBool(Connection connection)
        {
            return true;
        }
    }
}
