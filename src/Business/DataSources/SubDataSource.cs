/*
 * Base for sub data sources, which reach their owning BaseConnectionDataSource through Parent. The
 * ToDBString helpers turn a null string or a null GUID into DBNull.Value for database use and pass
 * any other value through unchanged. An empty string stays empty.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public partial class SubDataSource
    {
        public BaseConnectionDataSource Parent { get; set; }

        public virtual void NotifyCurrentUserInfoChanged()
        {}

        protected static object ToDBString(string value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }

            return value;
        }

        protected static object ToDBString(Guid? guidValue)
        {
            if (guidValue == null)
            {
                return DBNull.Value;
            }

            return guidValue.Value;
        }
    }
}
