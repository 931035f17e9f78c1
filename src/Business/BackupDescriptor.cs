/*
 * Describes backup destinations for a connection data source. Each subclass fixes its
 * BackupConnectionType through the base constructor and may set a display name, images, a
 * destination name and whether it is configured. The base class reports not configured and an
 * empty destination, and its Backup does nothing.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BackupDescriptor
    {
        private string subType;

        public BackupDescriptor(BackupConnectionType backupConnectionType)
        {
            SubType = string.Empty;
            BackupConnectionType = backupConnectionType;
        }

        public BackupConnectionType BackupConnectionType { get; private set; }
        public virtual string DestinationName { get { return string.Empty; } }
        /// <summary>
        /// The ID is the runtime type name, so each subclass gets a distinct ID without setting
        /// one.
        /// </summary>
        public string ID { get { return GetType().Name; } }
        public virtual bool IsConfigured { get { return false; } }
        public Image LargeImage { get; protected set; }
        public string Name { get; protected set; }
        public Image SmallImage { get; protected set; }

        public string SubType
        {
            get { return subType.NullToEmpty(); }
            protected set { subType = value; }
        }

        /// <summary>
        /// Returns false without acting. None of the subclasses in this file override it.
        /// </summary>
        public virtual bool Backup(BaseConnectionDataSource dataSource)
        {
            return false;
        }
    }

    public class FileExportBackupDescriptor : BackupDescriptor
    {
        /// <summary>
        /// The File, Html and None descriptors set only their type, so Name and both images stay
        /// null.
        /// </summary>
        public FileExportBackupDescriptor() : base(BackupConnectionType.File) { }
    }

    public class HtmlExportBackupDescriptor : BackupDescriptor
    {
        public HtmlExportBackupDescriptor() : base(BackupConnectionType.Html) { }
    }

    public class NoBackupDescriptor : BackupDescriptor
    {
        public NoBackupDescriptor() : base(BackupConnectionType.None) { }
    }

    public class OnlineBackupDescriptor : BackupDescriptor
    {
        public OnlineBackupDescriptor() : base(BackupConnectionType.Online)
        {
            Name = BusinessResources.OnlineBackup;
            SmallImage = Resources.RDMOBackupSmall;
            LargeImage = Resources.RDMOBackupLarge;
        }

        public override string DestinationName { get { return ConnectionManager.DataSource.OnlineBackupDataSourceName; } }
        /// <summary>
        /// Configured exactly when the current data source has a non-empty online backup name; the
        /// same name is reported as DestinationName.
        /// </summary>
        public override bool IsConfigured { get { return string.IsNullOrEmpty(ConnectionManager.DataSource.OnlineBackupDataSourceName) == false; } }
    }
}
