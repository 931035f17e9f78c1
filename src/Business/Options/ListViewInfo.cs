/*
 * Holds a serializable column layout for either a DevExpress GridView or a WinForms ListView, plus
 * the ListView's View mode. The Save methods replace Infos with a fresh snapshot of every column.
 * The Load methods look up each saved entry by name in the control's existing columns and apply
 * its values. Columns are never added or removed, and saved names with no matching column are
 * skipped. ListView has no column visibility flag, so a hidden ListView column is stored and
 * restored as width zero.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Daldevel.Utils;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
	[Serializable()]
	[XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
	public class ListViewInfo
	{
		private GridColumnInfo[] infos = new GridColumnInfo[0];

		public ListViewInfo()
		{
			this.View = View.LargeIcon;
		}

		public GridColumnInfo[] Infos
		{
			get { return this.infos; }
			set { this.infos = value; }
		}

		[DefaultValue(View.LargeIcon)]
		public View View { get; set; }

		public virtual void LoadToControl(GridView control)
		{
			foreach (GridColumnInfo info in this.Infos)
			{
				// Entries whose name finds no column are ignored, so layouts saved before a column
				// was removed still load.
				GridColumn element = GridListHelper.FindColumn(control.Columns, info.Name);

				if (element != null)
				{
					element.VisibleIndex = info.VisibleIndex;
					element.Width = info.Width;
					element.Visible = info.Visible;
				}
			}
		}

		public virtual void SaveFromControl(GridView control)
		{
			List<GridColumnInfo> newInfos = new List<GridColumnInfo>();

			foreach (GridColumn column in control.Columns)
			{
				GridColumnInfo curInfo = new GridColumnInfo(column.Name, column.Width, column.Visible, column.VisibleIndex);
				newInfos.Add(curInfo);
			}

			this.infos = newInfos.ToArray();
		}

		public virtual void LoadToControl(ListView control, bool loadView = false)
		{
			if (control == null)
			{
				return;
			}
			// The view mode is applied only on request; the default false leaves the control's
			// current View unchanged.
			if(loadView)
			{
				control.View = this.View;
			}
			LoadColumnsToControl(control);
		}

		public virtual void SaveFromControl(ListView control)
		{
			if (control == null)
			{
				return;
			}

			List<GridColumnInfo> newInfos = new List<GridColumnInfo>();

			foreach (ColumnHeader column in control.Columns)
			{
				string columnName = column.Name;

				// A header with no Name is keyed by its Text. LoadColumnsToControl uses the same
				// fallback when a lookup by Name fails.
				if (string.IsNullOrEmpty(columnName))
				{
					columnName = column.Text;
				}

				// Visibility is derived from width. A column 120 wide saves Visible true; a column
				// 0 wide saves Visible false.
				newInfos.Add(new GridColumnInfo(columnName, column.Width, column.Width != 0));
			}

			this.infos = newInfos.ToArray();
			this.View = control.View;
		}

		private void LoadColumnsToControl(ListView listView)
		{
			if (listView.Columns.Count == 0)
			{
				return;
			}

			// Headers are copied into an array so that Array.Find can search them by Name and by
			// Text.
			ColumnHeader[] columns = new ColumnHeader[listView.Columns.Count];
			for (int i = 0; i < listView.Columns.Count; i++)
			{
				columns[i] = listView.Columns[i];
			}


			foreach (GridColumnInfo info in this.infos)
			{
				GridColumnInfo columnInfo = info;
				ColumnHeader element = Array.Find(columns, u => u.Name == columnInfo.Name);

				if (element == null)
				{
					GridColumnInfo itemGridColumnInfo = info;
					// Second lookup by header Text, matching entries that SaveFromControl keyed by
					// Text.
					element = Array.Find(columns, u => u.Text == itemGridColumnInfo.Name);
				}

				if (element != null)
				{
					// The saved width is kept in Tag even when the column is hidden at width 0, so
					// the width is still reachable from the header.
					element.Tag = info.Width;
					if (info.Visible)
					{
						element.Width = info.Width;
					}
					else
					{
						element.Width = 0;
					}
				}
			}
		}
		
		/// <summary>
		/// Used by XmlSerializer through the ShouldSerialize naming pattern; it leaves out the
		/// Infos element when the array is null or empty.
		/// </summary>
		public bool ShouldSerializeInfos()
		{ return !ArrayUtils.IsNullOrEmpty(this.Infos); }
	}
}
