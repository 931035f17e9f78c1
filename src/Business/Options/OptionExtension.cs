/*
 * Holds user interface settings serialized to XML. These include list and grid layouts, splitter
 * positions, refactoring choices, network scan addresses, recent-item lists, window placements and
 * per-data-source tree expansion state. Each collection lives in a readonly list exposed live
 * through an XmlIgnore property. A matching Array property is what the serializer reads and
 * writes: its getter returns a copy and its setter clears the list and refills it. ShouldSerialize
 * methods leave out empty arrays. The placement and opened-node helpers search their lists
 * linearly by key. SetOpenedNodes does nothing while saving of states is disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
	[Serializable()]
	[System.Xml.Serialization.XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
	public class OptionExtension
	{
		#region Class
		/// <summary>
		/// Tree state saved for one data source. The Get methods read, and SetOpenedNodes updates,
		/// the first entry whose DataSourceID matches.
		/// </summary>
		public class OpenedNodeInfo
		{
			public int[] ClosedRoots { get; set; }
			public Guid DataSourceID { get; set; }
			public string[] Nodes { get; set; }
		}

		/// <summary>
		/// A string value stored under a string ID. SavePlacement replaces or deletes entries, and
		/// GetPlacement reads them.
		/// </summary>
		public class Placement
		{
			public string ID { get; set; }
			public string Value { get; set; }
		}
		#endregion

		/// <summary>
		/// These have no setter and are built in the constructor with a size of 5. Deserialization
		/// fills them through LastOpenPromptArray and LastTeamViewerArray.
		/// </summary>
		private readonly MRUStrings lastOpenPromptMru;
		private readonly MRUStrings lastTeamViewerMru;
		private readonly List<string> filesToDeleteAtNextStartUp = new List<string>();
		private readonly List<string> ignoredNotificationList = new List<string>();
		private readonly List<IgnoredSystemMessageInfo> ignoredSystemMessageList = new List<IgnoredSystemMessageInfo>();
		private readonly List<MRUItem> mru = new List<MRUItem>();
		private readonly List<OpenedNodeInfo> openedNodeListByDataSource = new List<OpenedNodeInfo>();
		private readonly List<Placement> placementList = new List<Placement>();
		private readonly List<string> trayNotifierIDs = new List<string>();
		private readonly List<Guid> userFavorites = new List<Guid>();
		
		/// <summary>
		/// If the opened node states are saved
		/// </summary>
		private bool saveStates = true;

		public OptionExtension()
		{
			// Where a property has a DefaultValue, the constructor assigns that same value. A
			// fresh instance therefore serializes without those elements.
			this.FreDashBoardHorizontalSplitterCollapsed = true;
			this.ConnectionLocalOverrides = string.Empty;
			this.lastTeamViewerMru = new MRUStrings(5);
			this.lastOpenPromptMru = new MRUStrings(5);

			this.LogGlobalInfo = new DataGridViewInfo();
			this.TodoGlobalInfo = new DataGridViewInfo();

			this.DashboardGroupGridViewInfo = new ListViewInfo();
			this.DashboardCredentialListViewInfo = new ListViewInfo();
			this.DashboardContactListViewInfo = new ListViewInfo();
			this.DashboardVPNListViewInfo = new ListViewInfo();
			this.FavoriteListViewInfo = new ListViewInfo();
			this.PersonalListViewInfo = new ListViewInfo();


			this.ActiveDirectoryUsersListViewInfo = new ListViewInfo();
			this.ActiveDirectoryGroupsListViewInfo = new ListViewInfo();
			this.ActiveDirectoryComputersListViewInfo = new ListViewInfo();
			this.ActiveDirectoryPrintersListViewInfo = new ListViewInfo();

			this.MobPortID = string.Empty;

			this.MruListViewInfo = new ListViewInfo();
			// Each construction creates a new GUID. When settings are loaded, the serializer
			// builds the object first and then overwrites UUID with the stored value if one is
			// present.
			this.UUID = Guid.NewGuid().ToString();
			this.RefactoringExtractCredentialShowMatchingSessions = true;
			this.RefactoringApplyTemplateCredentials = true;
			this.RefactoringApplyTemplateDescription = true;
			this.RefactoringApplyTemplateGroupFolder = true;
			this.RefactoringApplyTemplateHost = true;
			this.RefactoringApplyTemplateInformation = true;

			this.NetworkScanFromIP1 = string.Empty;
			this.NetworkScanFromIP2 = string.Empty;
			this.NetworkScanFromIP3 = string.Empty;
			this.NetworkScanFromIP4 = string.Empty;
			this.NetworkScanToIP = string.Empty;
		}

		public ListViewInfo ActiveDirectoryComputersListViewInfo { get; set; }

		public ListViewInfo ActiveDirectoryGroupsListViewInfo { get; set; }

		public ListViewInfo ActiveDirectoryPrintersListViewInfo { get; set; }

		public ListViewInfo ActiveDirectoryUsersListViewInfo { get; set; }

		[DefaultValue(0)]
		public int ConnectionDashboadHorizontalSplitter { get; set; }

		[DefaultValue("")]
		public string ConnectionLocalOverrides { get; set; }

		public ListViewInfo DashboardCredentialListViewInfo { get; set; }

		public ListViewInfo DashboardContactListViewInfo { get; set; }

		public ListViewInfo DashboardGroupGridViewInfo { get; set; }

		public ListViewInfo DashboardVPNListViewInfo { get; set; }

		public ExplorerOption ExplorerOption { get; set; }

		public ListViewInfo FavoriteListViewInfo { get; set; }

		/// <summary>
		/// Live list for code; the XML carries only FilesToDeleteAtNextStartUpArray.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public List<string> FilesToDeleteAtNextStartUp
		{
			get { return this.filesToDeleteAtNextStartUp; }
		}

		public string[] FilesToDeleteAtNextStartUpArray
		{
			get { return this.FilesToDeleteAtNextStartUp.ToArray(); }
			// The value goes straight to AddRange, so this setter needs a non-null array. The
			// other array setters here accept null.
			set
			{
				this.filesToDeleteAtNextStartUp.Clear();
				this.filesToDeleteAtNextStartUp.AddRange(value);
			}
		}

		public bool ShouldSerializeFilesToDeleteAtNextStartUpArray()
		{ return !ArrayUtils.IsNullOrEmpty(this.FilesToDeleteAtNextStartUpArray); }

		[DefaultValue(true)]
		public bool FreDashBoardHorizontalSplitterCollapsed { get; set; }

		[DefaultValue(0)]
		public int FreDashBoardHorizontalSplitterDistance { get; set; }

		[DefaultValue(0)]
		public int FreDashBoardVerticalSplitterDistance { get; set; }

		public string[] IgnoredNotificationArray
		{
			get { return this.ignoredNotificationList.ToArray(); }
			// A null or empty value leaves the list empty rather than throwing.
			set
			{
				this.ignoredNotificationList.Clear();

				if (!ArrayUtils.IsNullOrEmpty(value))
				{
					this.ignoredNotificationList.AddRange(value);
				}
			}
		}

		public bool ShouldSerializeIgnoredNotificationArray()
		{ return !ArrayUtils.IsNullOrEmpty(this.IgnoredNotificationArray); }

		[System.Xml.Serialization.XmlIgnore()]
		public List<string> IgnoredNotificationList
		{
			get { return this.ignoredNotificationList; }
		}

		public IgnoredSystemMessageInfo[] IgnoredSystemMessageArray
		{
			get { return this.ignoredSystemMessageList.ToArray(); }
			set
			{
				this.ignoredSystemMessageList.Clear();

				if (!ArrayUtils.IsNullOrEmpty(value))
				{
					this.ignoredSystemMessageList.AddRange(value);
				}
			}
		}

		public bool ShouldSerializeIgnoredSystemMessageArray()
		{ return !ArrayUtils.IsNullOrEmpty(this.IgnoredSystemMessageArray); }

		[System.Xml.Serialization.XmlIgnore()]
		public List<IgnoredSystemMessageInfo> IgnoredSystemMessageList
		{
			get { return this.ignoredSystemMessageList; }
		}

		public string[] LastOpenPromptArray
		{
			// Reads and writes through the MRUStrings object, so the serialized array is whatever
			// that object holds.
			get { return this.LastOpenPromptMru.ValuesArray; }
			set
			{
				this.LastOpenPromptMru.ValuesArray = value;
			}
		}

		public bool ShouldSerializeLastOpenPromptArray()
		{ return !ArrayUtils.IsNullOrEmpty(this.LastOpenPromptArray); }

		/// <summary>
		/// Gets last browse MRU data source
		/// </summary>
		public MRUStrings LastOpenPromptMru
		{
			get { return this.lastOpenPromptMru; }
		}

		public string[] LastTeamViewerArray
		{
			get { return this.LastTeamViewerMru.ValuesArray; }
			set
			{
				this.LastTeamViewerMru.ValuesArray = value;
			}
		}

		public bool ShouldSerializeLastTeamViewerArray()
		{ return !ArrayUtils.IsNullOrEmpty(this.LastTeamViewerArray); }

		public MRUStrings LastTeamViewerMru
		{
			get { return this.lastTeamViewerMru; }
		}

		public DataGridViewInfo LogGlobalInfo { get; set; }

		[System.Xml.Serialization.XmlIgnore()]
		public List<MRUItem> MRU
		{
			get { return this.mru; }
		}

		public MRUItem[] MRUArray
		{
			// The getter returns a copy, so changing the returned array does not change the MRU
			// list.
			get
			{
				List<MRUItem> list = new List<MRUItem>(this.MRU);
				return list.ToArray();
			}

			set
			{
				// The setter loops over the value, so it needs a non-null array.
				mru.Clear();

				foreach (MRUItem item in value)
				{
					mru.Add(item);
				}
			}
		}

		public bool ShouldSerializeMRUArray()
		{ return !ArrayUtils.IsNullOrEmpty(this.MRUArray); }

		[DefaultValue("")]
		public string MobPortID { get; set; }

		public ListViewInfo MruListViewInfo { get; set; }

		[DefaultValue("")]
		public string NetworkScanFromIP1 { get; set; }

		[DefaultValue("")]
		public string NetworkScanFromIP2 { get; set; }

		[DefaultValue("")]
		public string NetworkScanFromIP3 { get; set; }

		[DefaultValue("")]
		public string NetworkScanFromIP4 { get; set; }

		[DefaultValue("")]
		public string NetworkScanToIP { get; set; }

		[System.Xml.Serialization.XmlIgnore()]
		public List<OpenedNodeInfo> OpenedNodeListByDataSource
		{
			get { return this.openedNodeListByDataSource; }
		}

		public OpenedNodeInfo[] OpenedNodeListByDataSourceArray
		{
			get { return this.openedNodeListByDataSource.ToArray(); }

			set
			{
				// Clearing comes before the null check, so assigning null empties the list.
				this.openedNodeListByDataSource.Clear();

				if (value == null)
				{
					return;
				}

				this.openedNodeListByDataSource.AddRange(value);
			}
		}

		public ListViewInfo PersonalListViewInfo { get; set; }

		public Placement[] PlacementArray
		{
			get { return this.placementList.ToArray(); }
			set
			{
				this.placementList.Clear();

				if (value == null)
				{
					return;
				}

				this.placementList.AddRange(value);
			}
		}

		[System.Xml.Serialization.XmlIgnore()]
		public List<Placement> PlacementList
		{
			get { return this.placementList; }
		}

		[DefaultValue(0)]
		public int PlaylistDashboadHorizontalSplitter { get; set; }

		[DefaultValue(false)]
		public bool RefactoringApplyTemplateAddTemplateSubConnections { get; set; }

		[DefaultValue(false)]
		public bool RefactoringApplyTemplateClearSubConnections { get; set; }

		[DefaultValue(true)]
		public bool RefactoringApplyTemplateCredentials { get; set; }

		[DefaultValue(true)]
		public bool RefactoringApplyTemplateDescription { get; set; }

		[DefaultValue(true)]
		public bool RefactoringApplyTemplateGroupFolder { get; set; }

		[DefaultValue(true)]
		public bool RefactoringApplyTemplateHost { get; set; }

		[DefaultValue(true)]
		public bool RefactoringApplyTemplateInformation { get; set; }

		[DefaultValue(false)]
		public bool RefactoringApplyTemplateVPN { get; set; }

		[DefaultValue(false)]
		public bool RefactoringConvertEntryKeepGroupFolder { get; set; }

		[DefaultValue(false)]
		public bool RefactoringExtractCredentialInSameGroup { get; set; }

		[DefaultValue(true)]
		public bool RefactoringExtractCredentialShowMatchingSessions { get; set; }

		[DefaultValue(false)]
		public bool RefactoringParentInheritedParentCredentials { get; set; }

		[DefaultValue(false)]
		public bool RefactoringParentUseInheritedVPN { get; set; }

		[DefaultValue(0)]
		public int RootDashboadHorizontalSplitter { get; set; }

		[DefaultValue(0)]
		public int RootDashboadVerticalSplitter { get; set; }

		/// <summary>
		/// This is a property rather than a method. It is true only when ExplorerOption is set and
		/// all five distances are nonzero; a single zero distance makes it false.
		/// </summary>
		public bool ShouldSerializeExplorerOption
		{
			get
			{
				return ((this.ExplorerOption != null)
								&& (this.ExplorerOption.FileExplorerDistance != 0)
								&& (this.ExplorerOption.SplitterBottomDistance != 0)
								&& (this.ExplorerOption.SplitterLeftDistance != 0)
								&& (this.ExplorerOption.SplitterTopDistance != 0)
								&& (this.ExplorerOption.WindowsExplorerDistance != 0));
			}
		}

		[DefaultValue(0)]
		public int SyncDashboadHorizontalSplitter { get; set; }

		public DataGridViewInfo TodoGlobalInfo { get; set; }

		[System.Xml.Serialization.XmlIgnore()]
		public List<string> TrayNotifierIDs
		{
			get { return this.trayNotifierIDs; }
		}

		public string[] TrayNotifierIDsArray
		{
			get { return this.TrayNotifierIDs.ToArray(); }
			set
			{
				this.TrayNotifierIDs.Clear();

				if (value == null)
				{
					return;
				}

				this.TrayNotifierIDs.AddRange(value);
			}
		}

		public bool ShouldSerializeTrayNotifierIDsArray()
		{ return !ArrayUtils.IsNullOrEmpty(this.TrayNotifierIDsArray); }

		public string UUID { get; set; }

		[DefaultValue(false)]
		public bool UUIDRegistered { get; set; }

		[System.Xml.Serialization.XmlIgnore()]
		public List<Guid> UserFavorites
		{
			get { return this.userFavorites; }
		}

		public Guid[] UserFavoritesArray
		{
			get
			{
				return (this.userFavorites.ToArray());
			}
			set
			{
				this.userFavorites.Clear();

				if (value == null)
				{
					return;
				}

				this.userFavorites.AddRange(value);
			}
		}

		public bool ShouldSerializeUserFavoritesArray()
		{ return !ArrayUtils.IsNullOrEmpty(this.UserFavoritesArray); }

		/// <summary>
		/// Disable the saving of the states
		/// </summary>
		public void DisableSaveStates()
		{
			this.saveStates = false;
		}

		public void EnableSaveStates()
		{
			this.saveStates = true;
		}

		/// <summary>
		/// return the roots that where closed for the specified datasource
		/// </summary>
		/// <param name="dataSourceID">The datasourceID</param>
		/// <returns>The closed root array</returns>
		/// <seealso cref="Daldevel.RemoteDesktopManager.Business.Options.OptionExtension.OpenedNodeInfo.ClosedRoots"/>
		public int[] GetClosedRoots(Guid dataSourceID)
		{
			// Returns the first matching entry's array, which can be null if null was stored. An
			// unknown data source gives an empty array.
			foreach (OpenedNodeInfo node in this.OpenedNodeListByDataSource)
			{
				if (node.DataSourceID == dataSourceID)
				{
					return node.ClosedRoots;
				}
			}
			return new int[0];
		}

		/// <summary>
		/// return the openedNodes for the specified datasource
		/// </summary>
		/// <param name="dataSourceID">The datasourceID</param>
		/// <returns>The node array</returns>
		/// <seealso cref="Daldevel.RemoteDesktopManager.Business.Options.OptionExtension.OpenedNodeInfo.Nodes"/>
		public string[] GetOpenedNodes(Guid dataSourceID)
		{
			foreach (OpenedNodeInfo node in this.OpenedNodeListByDataSource)
			{
				if (node.DataSourceID == dataSourceID)
				{
					return node.Nodes;
				}
			}
			return new string[0];
		}

		/// <summary>
		/// Returns null when no placement has this ID; the caller must tell this apart from a
		/// stored empty string.
		/// </summary>
		public string GetPlacement(string placementId)
		{
			foreach (Placement placement in this.placementList)
			{
				if (placement.ID == placementId)
				{
					return placement.Value;
				}
			}
			return null;
		}

		public void SavePlacement(string placementId, string value)
		{
			// The loop does not stop early, so with duplicate IDs the last match is the one
			// replaced.
			Placement placement = null;

			foreach (Placement p in this.placementList)
			{
				if (p.ID == placementId)
				{
					placement = p;
				}
			}

			// The old entry is always taken out, so the updated entry is re-added at the end of
			// the list.
			if (placement != null)
			{
				this.placementList.Remove(placement);
			}
			else
			{
				placement = new Placement();
			}

			// A null value acts as a delete: the entry was removed above and is not put back.
			if (value == null)
			{
				return;
			}

			placement.ID = placementId;
			placement.Value = value;

			this.placementList.Add(placement);
		}

		/// <summary>
		/// set the openednodes of the specified datasource
		/// </summary>
		/// <param name="dataSourceID">The datasource ID</param>
		/// <param name="nodes">The node array</param>
		public void SetOpenedNodes(Guid dataSourceID, string[] nodes, int[] closedRoots)
		{
			// While DisableSaveStates is in effect, calls are dropped, and the state stored before
			// the call is kept.
			if (!this.saveStates)
			{
				return;
			}

			// An existing entry for the data source is updated in place, keeping one entry per ID.
			foreach (var node in this.OpenedNodeListByDataSource)
			{
				if (node.DataSourceID == dataSourceID)
				{
					node.Nodes = nodes;
					node.ClosedRoots = closedRoots;
					return;
				}
			}

			var openNode = new OpenedNodeInfo()
			{
				DataSourceID = dataSourceID,
				Nodes = nodes,
				ClosedRoots = closedRoots
			};

			this.OpenedNodeListByDataSource.Add(openNode);
		}
	}
}
