/*
 * Date-range criterion on the last update time: GetDate supplies UpdateDateTime, and the strict,
 * exclusive range test comes from SearchDateTimeDescriptor.
 */
using System;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchLastUpdateDateDescriptor : SearchDateTimeDescriptor
    {
        public SearchLastUpdateDateDescriptor()
        {
            SearchItemType = SearchItemType.LastUpdateDate;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemDateTime();
           return item;
        }

        protected override DateTime? GetDate(Connection connection)
        {
            return connection.UpdateDateTime;
        }
    }
}
