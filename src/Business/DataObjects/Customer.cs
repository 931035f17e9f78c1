/*
 * Typed wrapper over a data row that only exposes the row's ID column as a Guid.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business.DataObjects
{
    /// <summary>
    /// TableName is not overridden, so it returns the base class's empty string.
    /// </summary>
    public class Customer : DataRowWrapper
    {
        public Guid ID
        {
            get
            {
                return GetGuidField("ID");
            }
            set
            {
                SetGuidField("ID", value);
            }
        }

    }
}
