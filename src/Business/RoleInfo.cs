/*
 * A user row type reused for roles, sharing every column and the table name, with a factory that
 * returns RoleInfo.
 */
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RoleInfo : UserInfo
    {
        public RoleInfo(DataRow dataRow)
            : base(dataRow)
        {
        }

        public RoleInfo()
        {
        }

        /// <summary>
        /// Hides UserInfo's factory, so RoleInfo.FromDataRowView yields a RoleInfo; a null view
        /// gives null.
        /// </summary>
        public static new RoleInfo FromDataRowView(DataRowView dataRowView)
        {
            if (dataRowView == null)
            {
                return null;
            }

            return new RoleInfo(dataRowView.Row);
        }
    }
}
