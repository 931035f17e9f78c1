/*
 * A list of affinity groups, as ListAffinityGroups returns.
 */
using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    public class AffinityGroupList : List<AffinityGroup>
    {
    }
}
