/*
 * A list of Location regions, returned by ListLocations; it adds nothing to List.
 */
using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    public class LocationList : List<Location>
    {
    }
}
