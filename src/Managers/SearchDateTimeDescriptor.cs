/*
 * Base for date-range criteria. IsIncluded takes the connection's date from GetDate and checks it
 * against the criterion's BeginDate and EndDate with Between. The default GetDate returns null, so
 * without an override no connection matches.
 */
using System;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchDateTimeDescriptor : SearchDescriptor
    {
        /// <summary>
        /// Both bounds are exclusive: an input equal to date1 or to date2 returns false. Any null
        /// argument returns false, and so does a range whose date1 is not earlier than date2.
        /// </summary>
        public static bool Between(DateTime? input, DateTime? date1, DateTime? date2)
        {
            if (input.HasValue && date1.HasValue && date2.HasValue)
            {
                if (input > date1 && input < date2)
                {
                    return true;
                }
            }

            return false;
        }

        public override bool IsIncluded(SearchItemData data, Connection connection)
        {
            if (data == null || connection == null)
            {
                // A missing criterion or connection never matches.
                return false;
            }

            var beginDate = data.BeginDate;
            var endDate = data.EndDate;
            var value = GetDate(connection);

            return Between(value, beginDate, endDate);
        }

        protected virtual DateTime? GetDate(Connection connection)
        {
            return null;
        }
    }
}
