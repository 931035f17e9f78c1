/*
 * A list of hosted services, as EndListHostedServices returns.
 */
using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    public class HostedServiceList : List<HostedService>
    {
    }
}
