/*
 * A list of StorageService accounts, returned by ListStorageServices; nothing beyond List.
 */
using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    public class StorageServiceList : List<StorageService>
    {
    }
}
