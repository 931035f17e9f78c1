/*
 * Stores every connection as XML text in one file and rewrites the whole file on each change.
 * Outside a batch, a save or delete rereads the file, edits the list and writes it back.
 * BeginBatch takes a snapshot into BatchConnections; edits during the batch change only that list,
 * and EndBatch writes it once the outermost batch has closed. After each load the file size and
 * last-write time are cached for HasSessionChanged, and with AutoRefresh a FileSystemWatcher on
 * the file refreshes the main view when it changes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    [Serializable, XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class XmlConnectionDataSource : BaseXmlConnectionDataSource
    {
        #region Properties

        public XmlConnectionDataSource()
        {
            this.OfflineMode = OfflineMode.Disabled;
        }

        /// <summary>
        /// Lockable only when a master key or an unlock string is set.
        /// </summary>
        public override bool AllowLock
        {
            get
            {
                return !StringUtils.IsNullOrEmpty(MasterKey) || !StringUtils.IsNullOrEmpty(UnlockString);
            }
        }

        public bool AutoRefresh { get; set; }

        public override DataSourceCategory Category
        {
            get
            {
                return DataSourceCategory.Standard;
            }
        }

        /// <summary>
        /// Copies the file into FileManager.LocalApplicationDirectory under the same file name and
        /// points FileName at the copy; any exception is logged and false is returned.
        /// </summary>
        public override bool MigrateStandardEdition()
        {
            string sourceFullName = Path.GetFullPath(Environment.ExpandEnvironmentVariables(FileName));

            string oldDataSourceName = Path.GetFullPath(Environment.ExpandEnvironmentVariables(FileUtils.Combine(FileManager.LocalApplicationDirectory, Path.GetFileName(sourceFullName))));

            if (!CanMigrateStandardFile(sourceFullName, oldDataSourceName))
            {
                return false;
            }

            try
            {
                File.Copy(sourceFullName, oldDataSourceName);

                FileName = oldDataSourceName;

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);

                return false;
            }
        }

        public override DataSourceType DataSourceType
        {
            get
            {
                return DataSourceType.Xml;
            }
        }

        public string FileName { get; set; }

        private string fullFileName;
        /// <summary>
        /// Worked out from FileName on first use and then kept, so later changes to FileName do not
        /// change this value.
        /// </summary>
        public string FullFileName
        {
            get
            {
                if (string.IsNullOrEmpty(fullFileName))
                {
                    fullFileName = FileManager.GetFullPath(FileName);
                }

                return fullFileName;
            }
        }

        public override System.Drawing.Image ImageLarge
        {
            get
            {
                return Resources.DataSourceXMLLarge;
            }
        }

        public override System.Drawing.Image ImageSmall
        {
            get
            {
                return Resources.DataSourceXMLSmall;
            }
        }

        public override bool IsUpgradeRequired
        {
            get
            {
                return false;
            }
        }

        public override bool SupportMasterKey
        {
            get
            {
                return true;
            }
        }

        public override bool SupportOfflineMode
        {
            get
            {
                return false;
            }
        }

        public override bool SupportOnlineBackup
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                return "Xml";
            }
        }

        /// <summary>
        /// Always 0; the setter discards input and XmlIgnore leaves the value out of serialization.
        /// </summary>
        [XmlIgnore()]
        public override int Version
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Working list while a batch is open; it is filled by BeginBatch and written by EndBatch.
        /// </summary>
        private List<Connection> batchConnections = new List<Connection>();
        protected List<Connection> BatchConnections
        {
            get { return batchConnections; }
            set { batchConnections = value; }
        }

        /// <summary>
        /// One watcher per instance, configured and started by StartWatch.
        /// </summary>
        private readonly FileSystemWatcher fileSystemWatcher = new FileSystemWatcher();

        /// <summary>
        /// The last-write time and size are recorded by LoadData and compared by HasSessionChanged;
        /// a size of 0 means nothing has been loaded yet.
        /// </summary>
        private DateTime cacheFileLastWriteTime;
        private long cacheFileSize;

        #endregion

        #region Methods

        /// <summary>
        /// Copies this instance's FileName and AutoRefresh onto the given data source when it is
        /// also an XmlConnectionDataSource.
        /// </summary>
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);

            XmlConnectionDataSource source = dataSource as XmlConnectionDataSource;
            if (source == null)
            {
                return;
            }

            source.FileName = FileName;
            source.AutoRefresh = AutoRefresh;
        }

        /// <summary>
        /// The snapshot is taken only when no batch is open, so nested BeginBatch calls keep the
        /// first snapshot before the base call opens the batch.
        /// </summary>
        public override void BeginBatch()
        {
            if (!IsInBatch)
            {
                Connection[] list = GetConnections();

                BatchConnections.Clear();

                BatchConnections.AddRange(list);
            }

            base.BeginBatch();
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreXmlDataSource();
        }

        /// <summary>
        /// Inside a batch the shared BatchConnections list is edited and SaveData returns true
        /// without writing; otherwise the file is reread, changed and written back.
        /// </summary>
        public override bool DeleteConnection(Connection connection)
        {
            List<Connection> list;

            if (IsInBatch)
            {
                list = BatchConnections;
            }
            else
            {
                list = new List<Connection>();
                Connection[] li = GetConnections();
                if (!ArrayUtils.IsNullOrEmpty(li))
                {
                    list.AddRange(li);
                }
            }

            DoRemove(list, connection);

            return SaveData(list);
        }

        /// <summary>
        /// The base call runs first so IsInBatch already reflects the closed batch; only then is
        /// the collected list written.
        /// </summary>
        public override void EndBatch()
        {
            base.EndBatch();

            if (!IsInBatch)
            {
                SaveData(BatchConnections);
            }
        }

        /// <summary>
        /// A missing file yields an empty array, and the watcher is started before each load.
        /// </summary>
        public override Connection[] GetConnections()
        {
            using (new DebugStopwatch("Xml.GetConnections", true, 2))
            {
                if (!File.Exists(FullFileName))
                {
                    return new Connection[0];
                }

                StartWatch(FullFileName);

                Connection[] result = LoadData();

                return result;
            }
        }

        /// <summary>
        /// A missing file or a size of 0 counts as changed; otherwise any difference in size or
        /// last-write time from the last load does.
        /// </summary>
        public override bool HasSessionChanged()
        {
            if (!File.Exists(FullFileName))
            {
                return true;
            }

            if (cacheFileSize == 0)
            {
                return true;
            }

            long size = FileUtils.GetFileSize(FullFileName);
            var lastWriteTime = File.GetLastWriteTime(FullFileName);

            return size != cacheFileSize || lastWriteTime != cacheFileLastWriteTime;
        }

        /// <summary>
        /// When the file is missing, it writes an empty connection list with an empty master key
        /// and no password prompt, so the file exists afterwards.
        /// </summary>
        public override bool Initialize()
        {
            base.Initialize();

            if (File.Exists(FullFileName))
            {
                return true;
            }

            if (PowerShellManager.IsPowerShell)
            {
                PromptForMasterKeyPassword = false;
                MasterKey = StringUtils.EmptySecureString;
                SaveData(new List<Connection>());
                return true;
            }

            PromptForMasterKeyPassword = false;
            MasterKey = StringUtils.EmptySecureString;
            SaveData(new List<Connection>());

            return true;
        }

        /// <summary>
        /// Replaces the whole file content with the given connections.
        /// </summary>
        public override bool? RestoreConnections(Connection[] connections)
        {
            List<Connection> list = new List<Connection>(connections);
            return SaveData(list);
        }

        /// <summary>
        /// On an IOException the user is asked to retry; Yes waits 1000 ms and tries once more,
        /// letting a second IOException propagate, and No rethrows the first.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            using (new DebugStopwatch("XML.SaveConnection"))
            {
                try
                {
                    return DoSave(connection);
                }
                catch (IOException)
                {
                    if (UIManager.ShowYesNoQuestionMessage(MsgResources.UnableToSaveLockedByAnotherProcess) == DialogResult.Yes)
                    {
                        UIManager.Sleep(1000);
                        return DoSave(connection);
                    }

                    throw;
                }
            }
        }

        public override void SetDefaultSettings()
        {
            base.SetDefaultSettings();

            FileName = Path.Combine(FileManager.DataSourceDefaultDirectory, "Connections.xml");
        }

        public override bool Upgrade(bool silent)
        {
            return true;
        }

        /// <summary>
        /// Sets OfflineMode back to Disabled after loading settings, matching the constructor,
        /// since this type reports no offline support.
        /// </summary>
        internal override void AfterDeserialized()
        {
            base.AfterDeserialized();

            this.OfflineMode = OfflineMode.Disabled;
        }

        /// <summary>
        /// Size and last-write time are taken after the read, so HasSessionChanged compares against
        /// the file as it was loaded.
        /// </summary>
        protected virtual Connection[] LoadData()
        {
            string data = FileUtils.ReadAllText(FullFileName);
            Connection[] list = ReadXml(data);

            cacheFileSize = FileUtils.GetFileSize(FullFileName);
            cacheFileLastWriteTime = File.GetLastWriteTime(FullFileName);

            return list;
        }

        /// <summary>
        /// SaveData does not refresh the cached size or time, so after this instance writes,
        /// HasSessionChanged reports a change until the next load.
        /// </summary>
        protected virtual bool SaveData(List<Connection> list)
        {
            if (IsInBatch)
            {
                return true;
            }

            // A missing target directory shows an error and returns false instead of creating the
            // directory.
            string folder = Path.GetDirectoryName(FullFileName);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheFileDirectoryDoesNotExistsCrLfCrLf + folder, false);
                return false;
            }

            string data = WriteXml(list.ToArray());

            // An empty serialization result is not written, so an existing file is left as it is.
            if (string.IsNullOrEmpty(data))
            {
                return false;
            }

            File.WriteAllText(FullFileName, data);
            return true;
        }

        private static void Refresh()
        {
            UIManager.FrmMain.RefreshView(true);
        }

        /// <summary>
        /// DoRemove runs before the add, so a connection already in the list is replaced rather
        /// than duplicated; a null connection adds nothing.
        /// </summary>
        private bool? DoSave(Connection connection)
        {
            List<Connection> list;
            if (IsInBatch)
            {
                list = BatchConnections;
            }
            else
            {
                list = new List<Connection>();
                Connection[] li = GetConnections();
                if (!ArrayUtils.IsNullOrEmpty(li))
                {
                    list.AddRange(li);
                }
            }

            DoRemove(list, connection);

            if (connection != null)
            {
                list.Add(connection);
            }

            return SaveData(list);
        }

        /// <summary>
        /// Runs only with AutoRefresh on and the watcher not yet raising events, so repeated
        /// GetConnections calls set it up once.
        /// </summary>
        private void StartWatch(string fileName)
        {
            if (!AutoRefresh || fileSystemWatcher.EnableRaisingEvents)
            {
                return;
            }

            fileSystemWatcher.Filter = Path.GetFileName(fileName);
            fileSystemWatcher.Path = Path.GetDirectoryName(fileName);
            fileSystemWatcher.NotifyFilter = NotifyFilters.LastWrite;

            // Removing the handler before adding it keeps it attached only once if setup runs
            // again.
            fileSystemWatcher.Changed -= FileSystemWatcherOnChanged;
            fileSystemWatcher.Changed += FileSystemWatcherOnChanged;

            if (fileSystemWatcher.Path == null)
            {
                return;
            }

            // Events are enabled only when the directory exists; otherwise the watcher stays off
            // and the next GetConnections tries again.
            fileSystemWatcher.EnableRaisingEvents = Directory.Exists(fileSystemWatcher.Path);
        }

        /// <summary>
        /// When this is no longer the active data source, the watcher stops itself; otherwise
        /// Refresh is handed to ThreadManager.Invoke, because watcher events arrive off the UI
        /// thread.
        /// </summary>
        private void FileSystemWatcherOnChanged(object sender, FileSystemEventArgs args)
        {
            if (ConnectionManager.DataSource != this)
            {
                fileSystemWatcher.EnableRaisingEvents = false;

                return;
            }

            ThreadManager.Invoke(new MethodInvoker(Refresh));
        }

        #endregion
    }
}
