/*
 * Serializable record of one grid column's name, width, visibility and visible position, as read
 * and applied by ListViewInfo. The DefaultValue attributes match the parameterless constructor, so
 * XmlSerializer leaves out unchanged values. The three-argument constructor leaves VisibleIndex at
 * 0.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
	[Serializable()]
	[System.Xml.Serialization.XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
	public class GridColumnInfo
	{

		public GridColumnInfo()
		{
			this.Name = string.Empty;
			this.Visible = true;
		}

		public GridColumnInfo(string name, int width, bool visible)
		{
			Name = name;
			Visible = visible;
			Width = width;
		}

		public GridColumnInfo(string name, int width, bool visible, int visibleIndex)
		{
			Name = name;
			Visible = visible;
			VisibleIndex = visibleIndex;
			Width = width;
		}

		[DefaultValue("")]
		public string Name { get; set; }

		[DefaultValue(true)]
		public bool Visible { get; set; }

		[DefaultValue(0)]
		public int VisibleIndex { get; set; }

		[DefaultValue(0)]
		public int Width { get; set; }
		
	}
}
