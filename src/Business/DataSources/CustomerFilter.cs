/*
 * Holds an optional customer ID used as the criterion for customer queries.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;

    public class CustomerFilter
    {
        public Guid? CustomerID
        {
            get;set;
        }
    }
}
