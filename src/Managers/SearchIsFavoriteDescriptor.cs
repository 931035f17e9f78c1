/*
 * Yes/no criterion on whether a connection is flagged as a favourite. GetBool supplies
 * IncludeInFavorite, and IsIncluded compares it with BoolValue. For example, BoolValue false
 * matches exactly the connections that are not flagged.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchIsFavoriteDescriptor : SearchBoolDescriptor
    {
        public SearchIsFavoriteDescriptor()
        {
            SearchItemType = SearchItemType.IsFavorite;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemBool();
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

        protected override bool GetBool(Connection connection)
        {
            return connection.IncludeInFavorite;
        }
    }
}
