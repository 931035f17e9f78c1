/*
 * A list of OperatingSystemFamily entries, returned by ListOperatingSystemFamilies; nothing beyond
 * List.
 */
using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    public class OperatingSystemFamilyList : List<OperatingSystemFamily>
    {
    }
}
