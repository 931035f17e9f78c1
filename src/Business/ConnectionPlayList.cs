/*
 * Represents a named, XML-serializable list of connections with a description, an optional PNG
 * image and a WaitTime setting. Items are unique by ConnectionID: every Add path, including the
 * List setter and the constructors, drops null items and IDs already present. ImageMD5 computes
 * the hash of the image once and caches it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
	[Serializable]
	[XmlSerializerAssembly ("RemoteDesktopManager.Core.XmlSerializers")]
	public class ConnectionPlayList : ICloneable
	{
		#region Variables

		/// <summary>
		/// Caches the hash of Image, or holds a hash set from XML. Setting Image does not clear
		/// this cache.
		/// </summary>
		private string imageMd5;
		private readonly List<ConnectionPlayListItem> list = new List<ConnectionPlayListItem>();

		#endregion

		#region Constructors

		public ConnectionPlayList()
		{
			WaitTime = 1000;
			Name = string.Empty;
			this.Description = string.Empty;
		}

		public ConnectionPlayList(string name)
			: this()
		{
			WaitTime = 1000;
			this.Description = string.Empty;
			Name = name;
		}

		public ConnectionPlayList(string name, ConnectionPlayListItem[] playListItems = null)
			: this()
		{
			WaitTime = 1000;
			this.Description = string.Empty;
			Name = name;
			Add(playListItems);
		}

		/// <summary>
		/// Each connection becomes an item keyed by its DataSourceID and ID. Connections with
		/// duplicate IDs collapse to one item through Add.
		/// </summary>
		public ConnectionPlayList(string name, Connection[] connections = null)
			: this()
		{
			WaitTime = 1000;
			this.Description = string.Empty;

			Name = name;

			if (ArrayUtils.IsNullOrEmpty(connections) == false)
			{
				List<ConnectionPlayListItem> itemsList = new List<ConnectionPlayListItem>();

				// ReSharper disable once UseMethodForLoop
				foreach (Connection connection in connections)
				{
					itemsList.Add(new ConnectionPlayListItem(connection.DataSourceID, connection.ID));
				}

				Add(itemsList.ToArray());
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the IDs in list order in a new array.
		/// </summary>
		public Guid[] ConnectionIDs
		{
			get
			{
				List<Guid> list = new List<Guid>();

				foreach (ConnectionPlayListItem item in this.list)
				{
					list.Add(item.ConnectionID);
				}

				return list.ToArray();
			}
		}

		[DefaultValue("")]
		public string Description { get; set; }

		public bool HasImage
		{
			get { return this.Image != null && this.Image.Length > 0; }
		}

		public byte[] Image { get; set; }

		/// <summary>
		/// An empty or missing image always gives an empty string. Otherwise a missing hash is
		/// computed from Image once and then reused.
		/// </summary>
		[DefaultValue("")]
		public string ImageMD5
		{
			get
			{
				if (ArrayUtils.IsNullOrEmpty(this.Image))
				{
					return string.Empty;
				}

				if (string.IsNullOrEmpty(imageMd5))
				{
					imageMd5 = SecurityManager.CalculateMD5(this.Image);
				}

				return imageMd5;
			}
			set { imageMd5 = value; }
		}

		/// <summary>
		/// Get returns a new array that holds the same item objects. Set clears the list and then
		/// re-adds through Add, so a serialized list with repeated IDs keeps only the first of
		/// each.
		/// </summary>
		public ConnectionPlayListItem[] List
		{
			get { return list.ToArray(); }
			set
			{
				list.Clear();
				Add(value);
			}
		}

		[DefaultValue("")]
		public string Name { get; set; }

		[DefaultValue(1000)]
		public int WaitTime { get; set; }

		#endregion

		#region Methods

		public bool Add(ConnectionPlayListItem playListItem)
		{
			if (playListItem != null && Exists(playListItem.ConnectionID) == false)
			{
				list.Add(playListItem);
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Returns how many items were actually added. For example, [A, A, null] adds 1.
		/// </summary>
		public int Add(ConnectionPlayListItem[] playListItems)
		{
			int count = 0;

			if (playListItems != null && playListItems.Length > 0)
			{
				foreach (ConnectionPlayListItem playListItem in playListItems)
				{
					if (Add(playListItem))
					{
						count++;
					}
				}
			}

			return count;
		}

		public void Clear()
		{
			list.Clear();
		}

		/// <summary>
		/// The clone shares the same Image byte array and the same item objects, but it has its own
		/// list. Reading ImageMD5 here computes the hash if it has not been computed yet.
		/// </summary>
		public object Clone()
		{
			return new ConnectionPlayList
					 {
						 Description = this.Description,
						 Image = this.Image,
						 ImageMD5 = this.ImageMD5,
						 List = List,
						 Name = this.Name,
						 WaitTime = this.WaitTime
					 };
		}

		public void Dispose()
		{
			Image = null;
			ImageMD5 = null;
		}

		public bool Exists(Guid connectionID)
		{
			foreach (ConnectionPlayListItem item in list)
			{
				if (item.ConnectionID == connectionID)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Removes only the first item with a matching ID. The break is needed because changing the
		/// list and continuing the foreach would throw InvalidOperationException.
		/// </summary>
		public void Remove(Guid connectionID)
		{
			foreach (ConnectionPlayListItem item in list)
			{
				if (item.ConnectionID == connectionID)
				{
					list.Remove(item);
					break;
				}
			}
		}

		public void Remove(ConnectionPlayListItem playListItem)
		{
			if (playListItem != null)
			{
				Remove(playListItem.ConnectionID);
			}
		}

		/// <summary>
		/// Stores the bitmap encoded as PNG bytes. A null bitmap clears the image.
		/// </summary>
		public void SetBitmap(Bitmap bitmap)
		{
			MemoryStream memoryStream = new MemoryStream();

			if (bitmap != null)
			{
				bitmap.Save(memoryStream, ImageFormat.Png);
				this.Image = memoryStream.ToArray();
			}
			else
			{
				this.Image = null;
			}
		}

		#endregion
	}
}
