/*
 * Points to one connection in a play list by connection ID and data source ID, with an open mode.
 * It is XML-serializable, and the parameterless constructor is what XmlSerializer uses to create
 * instances.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
	[Serializable]
	[XmlSerializerAssembly ("RemoteDesktopManager.Core.XmlSerializers")]
	public class ConnectionPlayListItem
	{
		#region Constructors

		public ConnectionPlayListItem()
		{
		}

		public ConnectionPlayListItem(Guid datasourceID, Guid connectionID)
		{
			ConnectionID = connectionID;
			DataSourceID = datasourceID;
		}

		public ConnectionPlayListItem(Guid datasourceID, Guid connectionID, OpenConnectionMode openConnectionMode)
		{
			ConnectionID = connectionID;
			DataSourceID = datasourceID;
			OpenConnectionMode = openConnectionMode;
		}

		#endregion

		#region Properties

		public Guid ConnectionID { get; set; }

		public Guid DataSourceID { get; set; }

		/// <summary>
		/// XmlSerializer leaves this element out when the value equals OpenConnectionMode.Default.
		/// </summary>
		[DefaultValue(OpenConnectionMode.Default)]
		public OpenConnectionMode OpenConnectionMode { get; set; }

		#endregion
	}
}
