/*
 * Keeps the name, width and visibility of each column of a WinForms DataGridView and applies them
 * back. SaveFromGrid replaces Infos with one entry per grid column, sorted by on-screen display
 * position. LoadToGrid takes the column objects, sets width and visibility on those named in Infos
 * and rebuilds the grid's column collection in saved order. Columns that Infos does not name are
 * appended after the saved ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
	public class DataGridColumnInfo
	{
		public DataGridColumnInfo()
		{}

		public DataGridColumnInfo(string name, int width, bool visible)
		{
			this.Name = name;
			this.Visible = visible;
			this.Width = width;
		}

		public string Name { get; set; }

		public bool Visible { get; set; }

		public int Width { get; set; }
	}

	public class DataGridColumnInfos
	{
		private DataGridColumnInfo[] infos = new DataGridColumnInfo[0];

		public DataGridColumnInfo[] Infos
		{
			get { return this.infos; }
			set { this.infos = value; }
		}

		public void LoadToGrid(DataGridView dataGridView, DataGridViewColumn[] columns)
		{
			List<DataGridViewColumn> resultColumns = new List<DataGridViewColumn>();
			// Starts with every column; matched columns are removed as they are placed, so what is
			// left here is exactly the unsaved ones.
			List<DataGridViewColumn> remainingColumns = new List<DataGridViewColumn>(columns);

			foreach (DataGridColumnInfo info in this.infos)
			{
				DataGridColumnInfo currentInfo = info;
				// Array.Find stops at the first column whose Name equals the saved name, so with
				// duplicate names the earliest wins. A null column reached before a match throws
				// ArgumentNullException.
				DataGridViewColumn element = Array.Find(columns, u => u == null ? throw new ArgumentNullException("u") : u.Name == currentInfo.Name);

				if (element != null)
				{
					element.Width = info.Width;
					element.Visible = info.Visible;
					remainingColumns.Remove(element);
					resultColumns.Add(element);
				}
			}

			// Unsaved columns keep their input order and go last. For example, Infos [B, A] with
			// columns [A, B, C] gives B, A, C.
			foreach (DataGridViewColumn column in remainingColumns)
			{
				resultColumns.Add(column);
			}

			// The collection is cleared and refilled because the order of AddRange decides the
			// grid's column order.
			dataGridView.Columns.Clear();
			dataGridView.Columns.AddRange(resultColumns.ToArray());
		}

		public void SaveFromGrid(DataGridView dataGridView)
		{
			List<DataGridColumnInfo> newInfos = new List<DataGridColumnInfo>();
			List<DataGridViewColumn> sortedColumns = new List<DataGridViewColumn>();

			foreach (DataGridViewColumn column in dataGridView.Columns)
			{
				sortedColumns.Add(column);
			}

			sortedColumns.Sort(DoSort);

			foreach (DataGridViewColumn column in sortedColumns)
			{
				newInfos.Add(new DataGridColumnInfo(column.Name, column.Width, column.Visible));
			}

			this.infos = newInfos.ToArray();
		}

		/// <summary>
		/// Comparison for List.Sort that orders columns by ascending DisplayIndex, so saved Infos
		/// follow what the user sees rather than the collection's index order.
		/// </summary>
		private static int DoSort(DataGridViewColumn a, DataGridViewColumn b)
		{
			if (a.DisplayIndex == b.DisplayIndex)
			{
				return 0;
			}
			if (a.DisplayIndex > b.DisplayIndex)
			{
				return 1;
			}

			return -1;
		}
	}
}
