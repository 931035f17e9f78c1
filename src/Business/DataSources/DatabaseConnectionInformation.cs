namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;

    public class DatabaseConnectionInformation : IDisposable
    {
        #region variables
        private Connection connection;

        #endregion variables

        #region properties

        public int AttachmentCount { get; set; }

        public int AttachmentPrivateCount { get; set; }

        /// <summary>
        /// The counters are copied only at assignment time, so changing AttachmentCount later does
        /// not update an already assigned connection. SecurityGroup is copied only when it has a
        /// value; otherwise the connection keeps its own group.
        /// </summary>
        public Connection Connection
        {
            get
            {
                return connection;
            }
            set
            {
                connection = value;
                if (connection != null)
                {
                    if (SecurityGroup != null)
                    {
                        connection.SecurityGroup = SecurityGroup.Value;
                    }

                    connection.Stats.AttachmentCount = AttachmentCount;
                    connection.Stats.AttachmentPrivateCount = AttachmentPrivateCount;
                    connection.Stats.TodoOpenCount = TodoOpenCount;
                }
            }
        }

        public Guid ConnectionID { get; set; }

        public string Data { get; set; }

        public object Object { get; set; }

        public Guid? SecurityGroup { get; set; }

        public int TodoOpenCount { get; set; }

        public string Value { get; set; }

        #endregion properties

        #region Methods

        public static Connection[] DecryptAndDeserializeData(BaseConnectionDataSource dataSource, IEnumerable<DatabaseConnectionInformation> connections)
        {
            using (var watch = new DebugStopwatch("DecryptData"))
            {
                if (connections == null)
                {
                    return null;
                }

                // Materializes the sequence once so that counting and the passes below do not
                // enumerate the source again.
                connections = connections.ToList();
                watch.Count = connections.Count();

                var mutlithread = !OptionManager.Options.DisableMultiThreadLoading;

                if (mutlithread)
                {
                    // Each item decrypts on a pool thread. DecryptData swallows failures by
                    // default, so the second pass retries every item still left with empty Data,
                    // one by one. Example: if 3 of 100 items fail in parallel, only those 3 are
                    // decrypted again.
                    Parallel.ForEach(connections, c => DecryptData(dataSource, c));
                    connections.Where(c => string.IsNullOrEmpty(c.Data)).ForEach(c => c.DecryptData(dataSource));
                }
                else
                {
                    connections.ForEach(c => c.DecryptData(dataSource));
                }
            }

            // Deserialization runs after the stopwatch is disposed, so its time is measured by its
            // own stopwatch.
            return DeserializeData(connections);

        }

        /// <summary>
        /// Null-tolerant static wrapper. With allowFail true a decryption error propagates;
        /// otherwise it is swallowed.
        /// </summary>
        public static void DecryptData(BaseConnectionDataSource dataSource, DatabaseConnectionInformation item, bool allowFail = false)
        {
            if (item == null)
            {
                return;
            }

            item.DecryptData(dataSource, allowFail);
        }

        public static void DeserializeData(DatabaseConnectionInformation item, bool throwException)
        {
            if (item == null)
            {
                return;
            }

            item.DeserializeData(throwException);
        }

        public static Connection[] DeserializeData(IEnumerable<DatabaseConnectionInformation> connections)
        {
            using (var watch = new DebugStopwatch("DeserializeData"))
            {
                if (connections == null)
                {
                    return null;
                }

                connections = connections.ToList();

                var mutlithread = !OptionManager.Options.DisableMultiThreadLoading;


                try
                {
                    bool isOk;
                    // First tries to deserialize all Data strings in one call. A false isOk or an
                    // exception falls through to per-item deserialization.
                    var serverConnections = SerializationManager.LoadObjectFromString<Connection>(connections.Select(c => c.Data), out isOk);
                    if (isOk)
                    {
                        // ToDictionary throws on duplicate IDs; that exception is caught below and
                        // sends the batch down the per-item path.
                        var serverConnectionsLookup = serverConnections.ToDictionary(r => r.ID, r => r);

                        // Each record gets the connection whose ID matches its ConnectionID, or
                        // null. The returned array is the whole batch result, including
                        // connections that matched no record.
                        connections.ForEach(c => c.Connection = serverConnectionsLookup.ContainsKey(c.ConnectionID) ? serverConnectionsLookup[c.ConnectionID] : null);
                        watch.Count = serverConnections.Count();
                        return serverConnections;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                }

                LogManager.LogDebug("Failed to desrialize in a single batch.", DebugLevel.ProfileManager);

                if (mutlithread)
                {
                    // In the parallel pass each item's exception is thrown and discarded. The
                    // serial pass then retries only records still lacking a Connection, this time
                    // logging errors instead of throwing.
                    Parallel.ForEach(connections, c =>
                    {
                        try { DeserializeData(c, true); }
                        catch { }
                    });
                    connections.Where(c => c.Connection == null).ForEach(c => DeserializeData(c, false));
                }
                else
                {
                    connections.ForEach(c => c.DeserializeData());
                }

                // Records that could not be deserialized are dropped, so the result can be shorter
                // than the input.
                var ret = connections.Where(c => c.Connection != null).Select(c => c.Connection).ToArray();
                watch.Count = ret.Count();
                return ret;
            }

        }

        public void DecryptData(BaseConnectionDataSource dataSource, bool allowFail = false)
        {
            try
            {
                // Decrypts Value with the data source and the connection ID. If this throws, Data
                // keeps its previous content.
                Data = SecurityManager.Provider.Decrypt(dataSource, ConnectionID, Value);                        
            }
            catch
            {
                // The error dialog appears only at Debug level; otherwise the failure stays silent
                // unless allowFail rethrows it.
                if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToReadTheConnectionData);
                }

                if (allowFail)
                {
                    throw;
                }
            }
        }

        public void DeserializeData(bool throwException = false)
        {
            // With no decrypted text there is nothing to deserialize, and Connection keeps its
            // current value.
            if (string.IsNullOrEmpty(Data))
            {
                return;
            }

            try
            {
                // Going through the Connection setter also copies the counters and security group
                // onto the result.
                Connection = SerializationManager.LoadObjectFromString<Connection>(Data, false);
            }
            catch (Exception ex)
            {
                if (throwException)
                {
                    throw;
                }
                LogManager.LogSilentError(ex, true);
            }
        }

        #endregion Methods

        #region IDisposable implementation

        /// <summary>
        /// Assigning null through the setter skips the counter copy, because the setter checks for
        /// null.
        /// </summary>
        public void Dispose()
        {
            Data = string.Empty;
            Value = string.Empty;
            Connection = null;
        }

        #endregion IDisposable implementation
    }
}
