/*
 * Exposes one connection history row as read-only typed properties, reading columns through the
 * base row wrapper and turning raw codes into display text. The stored metadata string is parsed
 * on first use and cached, and both the shared-template flag and the display name depend on it and
 * on the raw Name column.
 */
using System;
using System.Data;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class ConnectionHistory : DataRowWrapper
	{
		private RDMOProxy.RDMOConnectionMetaData metaData;

	    public ConnectionHistory(DataRow dataRow) : base(dataRow)
	    {
	    }

        public ConnectionHistory()
		{
		}

		public Guid ConnectionID
		{
			get { return GetGuidField("ConnectionID"); }
		}

		public string ConnectionSubType
		{
			get { return GetStringField("ConnectionSubType"); }
		}

		public int ConnectionType
		{
			get { return GetIntField("ConnectionType"); }
		}

		public string ConnectionTypeDescription
		{
			get
			{
			    // The int column is cast to the connection type enum, whose ToString gives the
			    // member name; a non-empty subtype instead gives the add-on's name.
			    var connectionType = (ConnectionType) this.ConnectionType;
			    return string.IsNullOrEmpty(ConnectionSubType) ? connectionType.ToString() : AddOnManager.AddOnName(ConnectionSubType);
			}
		}

	    public DateTime CreationDate
		{
			// ToLocalTime treats a value of unspecified kind as UTC, so a stored 12:00 shows as
			// 14:00 on a machine at UTC+2.
			get { return GetDateTimeField("CreationDate").ToLocalTime(); }
		}

		public Guid? CustomerID
		{
			get { return GetNullableGuidField("CustomerID"); }
		}

		public string Description
		{
			get { return GetStringField("Description"); }
		}


		public string GroupName
		{
			get { return GetStringField("GroupName"); }
		}

		public string HistoryType
		{
			get { return GetStringField("HistoryType"); }
		}

		public string HistoryTypeDescription
		{
			get
			{
				// Matching ignores case, so "U" and "u" both give the update text; any other code
				// gives null.
				switch (HistoryType.ToLower())
				{
					case "u":
						return BusinessResources.Update;
					case "i":
						return BusinessResources.Insert;
					case "d":
						return BusinessResources.Delete;
					case "r":
						return BusinessResources.Resurrect;
					default:
						return null;
				}
			}
		}

		public int ID
		{
			get { return GetIntField("ID"); }
		}

		public RDMOProxy.RDMOConnectionMetaData MetaData
		{
			get
			{
                if (metaData != null)
                    return metaData;

                // An empty stored string returns null without caching anything, so this check
                // repeats on each access.
                if (string.IsNullOrEmpty(InternalMetaData))
                {
                    return null;
                }

                metaData = Business.DataSources.RDMOBusinessHelper.GetMetaDataFromString(InternalMetaData);
                return metaData;
			}
		}

		public DateTime ModifiedDate
		{
			get { return GetDateTimeField("ModifiedDate").ToLocalTime(); }
		}

		public string ModifiedLoggedUserName
		{
			get { return GetStringField("ModifiedLoggedUserName"); }
		}

		public string ModifiedUsername
		{
			get { return GetStringField("ModifiedUsername"); }
		}

		public string Name
		{
			get
			{
				string name = InternalName;

				if (!string.IsNullOrEmpty(name))
					return name;

				if (!SharedTemplate)
					return string.Empty;

				// Reached only when the raw name is empty: the metadata name is used when present,
				// otherwise the bracketed shared-template caption.
				if (MetaData != null && !string.IsNullOrEmpty(MetaData.Name))
					return MetaData.Name;

				return ("[" + UIResources.colSharedTemplate + "]");
			}
		}

		public Guid? SecurityGroup
		{
			get { return GetNullableGuidField("SecurityGroup"); }
		}

		public bool SharedTemplate
		{
			get
			{
			    // True whenever the raw Name column is empty; when there is a name, true only if
			    // parsed metadata marks the entry as a shared template.
			    return MetaData != null ? MetaData.SharedTemplate || string.IsNullOrEmpty(InternalName) : string.IsNullOrEmpty(InternalName);
			}
		}

        private string InternalMetaData
        {
            get { return GetStringField("MetaData"); }
        }

        private string InternalName
        {
            get { return GetStringField("Name"); }
        }
	}
}
