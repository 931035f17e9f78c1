using System;
using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A table storage row of any shape: its keys, its time stamp and its other columns by name.
    /// </summary>
    public class GenericEntity
    {
        public GenericEntity()
        {
            this.Properties = new Dictionary<string, object>();
        }

        public string PartitionKey { get; set; }

        public Dictionary<string, object> Properties { get; private set; }

        public string RowKey { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
