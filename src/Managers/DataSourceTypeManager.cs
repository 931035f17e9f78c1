/*
 * Keeps a process-wide registry of connection data source types and session data source add-ons in
 * two static lists. The static constructor fills the type list with the built-in data sources
 * before any member is used. RegisterAddOn later appends one AddOnConnectionDataSource for each
 * accepted add-on, so add-on entries come after the built-ins. Lookups are linear scans that
 * return the first match or null.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class DataSourceTypeManager
	{
        private static readonly List<ISessionDataSourceAddOn> addOns = new List<ISessionDataSourceAddOn>();
        private static readonly List<BaseConnectionDataSource> dataSourceTypes = new List<BaseConnectionDataSource>();

		static DataSourceTypeManager()
		{
            dataSourceTypes.Clear();

	        // Registration order is the order that DataSourceTypes returns and that FindType
	        // scans, so this built-in AddOnConnectionDataSource, with no AddOnID set, comes before
	        // any entry that RegisterAddOn adds.
	        RegisterDataSource(new AccessConnectionDataSource());
	        RegisterDataSource(new SQLServerConnectionDataSource());
	        RegisterDataSource(new SQLiteConnectionDataSource());
	        RegisterDataSource(new XmlConnectionDataSource());
	        RegisterDataSource(new S3ConnectionDataSource());
	        RegisterDataSource(new ContainerDataSource());
	        RegisterDataSource(new RDMOConnectionDataSource());
	        RegisterDataSource(new RDMSConnectionDataSource());
	        RegisterDataSource(new AddOnConnectionDataSource());
	        RegisterDataSource(new DropBoxConnectionDataSource());
	        RegisterDataSource(new WebConnectionDataSource());
	        RegisterDataSource(new FtpConnectionDataSource());
	        RegisterDataSource(new MySQLConnectionDataSource());
	        RegisterDataSource(new SFTPConnectionDataSource());
            RegisterDataSource(new MariaDBConnectionDataSource());
	        // The online drive source is only added where SystemManager.IsDevelopmentComputer is
	        // true.
	        if (SystemManager.IsDevelopmentComputer)
	        {
		        RegisterDataSource(new DaldevelOnlineDriveConnectionDataSource());
	        }
		}

		public static ISessionDataSourceAddOn FindAddOn(Guid addOnId)
		{
			// Nothing prevents two add-ons with the same AddOnID, and the first one registered
			// wins.
			foreach (var ads in addOns)
			{
				if (ads.AddOnID == addOnId)
				{
					return ads;
				}
			}
			return null;
		}

        /// <summary>
        /// This can also find an addon
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Type FindType(string name)
        {
	        // Matches on the simple type name, not the full name, so every
	        // AddOnConnectionDataSource entry answers to the same name and the first one
	        // registered is returned.
	        foreach (BaseConnectionDataSource dataSource in DataSourceTypes)
	        {
		        Type type = dataSource.GetType();
		        if (type.Name == name)
		        {
			        return type;
		        }
	        }
	        return null;
        }

		public static void RegisterAddOn(ISessionDataSourceAddOn sessionDataSourceAddOn, bool isAddOn)
		{
			// Add-ons that are null, have an empty Guid or are named "Encrypted Xml" are dropped
			// silently, and neither list changes.
			if (sessionDataSourceAddOn == null || sessionDataSourceAddOn.AddOnID == Guid.Empty || sessionDataSourceAddOn.Name == "Encrypted Xml")
				return;

			addOns.Add(sessionDataSourceAddOn);
			RegisterDataSource(new AddOnConnectionDataSource { AddOnID = sessionDataSourceAddOn.AddOnID, IsAddOn = isAddOn });
		}

		public static void RegisterDataSource(BaseConnectionDataSource dataSource)
		{
			dataSourceTypes.Add(dataSource);
		}

        /// <summary>
        /// Set some default settings, based on the type or current RDM settings
	    /// </summary>
	    public static void SetDefaultSettings(BaseConnectionDataSource connectionDataSource)
	    {
            connectionDataSource.SetDefaultSettings();
	    }

		public static BaseConnectionDataSource[] DataSourceTypes
		{
			get
			{
				// Returns a new array on each call, so callers can't alter the registry through
				// it.
				return dataSourceTypes.ToArray();
			}
		}
	}
}
