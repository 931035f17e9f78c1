/*
 * Static helpers that link a WinForms DataGridView to its bound data. They read the bound item of
 * the first selected row as a DataRow, DataRowView or typed object, reach the list behind the grid
 * through its CurrencyManager, find and select rows by predicate, field text or Guid, and style
 * and sort columns. Read helpers return null, default or an empty array for a null grid or empty
 * selection rather than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
	public static class DataGridViewHelper
	{
		/// <summary>
		/// Returns the first column whose DataPropertyName matches exactly, or null for an empty
		/// name, a null grid or no match.
		/// </summary>
		public static DataGridViewColumn FindColumnByDataPropertyName(DataGridView dataGridView, string dataPropertyName)
		{
			if (String.IsNullOrEmpty(dataPropertyName) || dataGridView == null)
			{
				return null;
			}

			foreach (DataGridViewColumn col in dataGridView.Columns)
			{
				if (col.DataPropertyName == dataPropertyName)
				{
					return col;
				}
			}
			return null;
		}

		/// <summary>
		/// The Data bound item is cast to a DataRowView, then DataRow.
		/// </summary>
		/// <param name="dataGridView"></param>
		/// <returns></returns>
		public static DataRow GetCurrentDataRow(DataGridView dataGridView)
		{
			if (dataGridView == null)
			{
				return null;
			}

			if (dataGridView.SelectedRows.Count == 0)
			{
				return null;
			}

			// A DataRowView is unwrapped to its Row, a directly bound DataRow is returned as is,
			// and any other item gives null.
			if (dataGridView.SelectedRows[0].DataBoundItem is DataRowView)
			{
				return ((DataRowView)dataGridView.SelectedRows[0].DataBoundItem).Row;
			}
			else if (dataGridView.SelectedRows[0].DataBoundItem is DataRow)
			{
				return dataGridView.SelectedRows[0].DataBoundItem as DataRow;
			}

			return null;
		}

		public static DataView GetCurrentDataView(DataGridView dataGridView)
		{
			if (dataGridView == null || dataGridView.DataSource == null)
			{
				return null;
			}

			// The BindingContext returns the manager for this DataSource and DataMember pair, so
			// the view returned is the one the grid displays; the result is null when that list is
			// not a DataView.
			var currency = dataGridView.BindingContext[dataGridView.DataSource, dataGridView.DataMember] as CurrencyManager;

			if (currency != null)
			{
				return currency.List as DataView;
			}

			return null;
		}

		public static IList GetCurrentIList(DataGridView dataGridView)
		{
			if (dataGridView == null || dataGridView.DataSource == null)
			{
				return null;
			}

			// Same lookup as GetCurrentDataView, but the list is returned whatever its type.
			var currency = dataGridView.BindingContext[dataGridView.DataSource, dataGridView.DataMember] as CurrencyManager;

			if (currency != null)
			{
				return currency.List;
			}

			return null;
		}

		/// <summary>
		/// The Data bound item is cast to the specified type.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="dataGridView"></param>
		/// <returns></returns>
		public static T GetCurrentItem<T>(DataGridView dataGridView) where T : class
		{
			if (dataGridView == null)
			{
				return default(T);
			}

			if (dataGridView.SelectedRows.Count == 0)
			{
				return default(T);
			}

			if (dataGridView.SelectedRows[0].DataBoundItem is T)
			{
				return (T)dataGridView.SelectedRows[0].DataBoundItem;
			}

			return default(T);
		}

		public static T GetData<T>(DataGridView dataGridView, DataGridViewCellFormattingEventArgs args) where T : class
		{
			// A negative row index, as for header cells, gives null instead of an index error.
			if (dataGridView == null || args == null || args.RowIndex < 0)
			{
				return default(T);
			}

			return dataGridView.Rows[args.RowIndex].DataBoundItem as T;
		}

		public static DataRowView GetDataRowView(DataGridViewRow dataGridViewRow)
		{
			if (dataGridViewRow == null)
			{
				return null;
			}

			return dataGridViewRow.DataBoundItem as DataRowView;
		}

		/// <summary>
		/// Null when the row is not bound to a DataRowView or the field holds DBNull; otherwise the
		/// field converted to a Guid.
		/// </summary>
		public static Guid? GetDataRowViewValueAsGuid(DataGridViewRow dataGridViewRow, string fieldName)
		{
			var dataRowView = GetDataRowView(dataGridViewRow);
			if (dataRowView == null)
			{
				return null;
			}

			if (dataRowView[fieldName] == DBNull.Value)
			{
				return null;
			}

			return dataRowView[fieldName].ToGuid();
		}

		/// <summary>
		/// Gets the current DataRowView of the currently select datagridviewrow.
		/// </summary>
		/// <param name="dataGridView"></param>
		/// <returns></returns>
		public static DataRowView GetSelectedDataRowView(DataGridView dataGridView)
		{
			if (dataGridView == null || dataGridView.SelectedRows.Count == 0)
			{
				return null;
			}

			return GetDataRowView(dataGridView.SelectedRows[0]);
		}

		public static Guid? GetSelectedDataRowViewValueAsGuid(DataGridView dataGridView, string fieldName)
		{
			if (dataGridView == null || dataGridView.SelectedRows.Count == 0)
			{
				return null;
			}

			return GetDataRowViewValueAsGuid(dataGridView.SelectedRows[0], fieldName);
		}

		/// <summary>
		/// Gets the DataRowView of the currently selected rows.
		/// </summary>
		/// <param name="dataGridView"></param>
		/// <returns></returns>
		public static DataRowView[] GetSelectedDataRowViews(DataGridView dataGridView)
		{
			if (dataGridView == null || dataGridView.SelectedRows.Count == 0)
			{
				return new DataRowView[0];
			}

			var list = new List<DataRowView>();
			// Rows not bound to a DataRowView add null entries, so the array length always equals
			// the selection count.
			foreach (DataGridViewRow row in dataGridView.SelectedRows)
			{
				list.Add(GetDataRowView(row));
			}

			return list.ToArray();
		}

		/// <summary>
		/// The Data bound item is cast to the specified type.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="dataGridView"></param>
		/// <returns></returns>
		public static T GetSelectedItem<T>(DataGridView dataGridView) where T : class
		{
			return GetCurrentItem<T>(dataGridView);
		}

		/// <summary>
		/// Test the cell index containing the passed information.
		/// </summary>
		/// <param name="dataGridView"></param>
		/// <param name="args">The datagridview formatting arguments.</param>
		/// <param name="columnProperty"></param>
		/// <returns></returns>
		public static bool IsColumn(DataGridView dataGridView, DataGridViewCellFormattingEventArgs args, string columnProperty)
		{
			// A negative column index means a row header cell, which never matches.
			if (dataGridView == null || args == null || args.ColumnIndex < 0)
			{
				return false;
			}

			return dataGridView.Columns[args.ColumnIndex].DataPropertyName == columnProperty;
		}

		/// <summary>
		/// Moves the current cell to the first cell of the first row whose bound item satisfies
		/// find; unlike SelectRow, it does not mark the row selected. A null find or item does
		/// nothing.
		/// </summary>
		public static void SelectCurrentRow<T>(DataGridView dataGridView, T dataBoundItem, Predicate<T> find) where T : class
		{
			if (find == null || dataBoundItem == null)
			{
				return;
			}

			foreach (DataGridViewRow row in dataGridView.Rows)
			{
				var data = row.DataBoundItem as T;

				if (data != null && find(data))
				{
					dataGridView.CurrentCell = row.Cells[0];
					return;
				}
			}
		}

		public static void SelectRow<T>(DataGridView dataGridView, T dataBoundItem, Predicate<T> find) where T : class
		{
			if (find == null || dataBoundItem == null)
			{
				return;
			}

			foreach (DataGridViewRow row in dataGridView.Rows)
			{
				var data = row.DataBoundItem as T;

				if (data != null && find(data))
				{
					SelectRow(row);
					return;
				}
			}
		}

		/// <summary>
		/// Marks the row selected, makes its first cell current and selects that cell; the row must
		/// belong to a grid and have at least one cell.
		/// </summary>
		public static void SelectRow(DataGridViewRow dataGridViewRow)
		{
			dataGridViewRow.Selected = true;
			dataGridViewRow.DataGridView.CurrentCell = dataGridViewRow.Cells[0];
			dataGridViewRow.Cells[0].Selected = true;
		}

		/// <summary>
		/// Selects the first DataRowView row whose field text equals text exactly, with a
		/// case-sensitive comparison.
		/// </summary>
		public static void SelectRow(DataGridView dataGridView, string fieldName, string text)
		{
			if (dataGridView == null)
			{
				return;
			}

			text = text.NullToEmpty();

			foreach (DataGridViewRow row in dataGridView.Rows)
			{
				if (row.DataBoundItem != null)
				{
					var dataRowView = row.DataBoundItem as DataRowView;

					if (dataRowView != null)
					{
						var temp = dataRowView[fieldName].ToString();

						if (temp == text)
						{
							SelectRow(row);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when id has no value; otherwise it converts each DataRowView field to a
		/// Guid and selects the first match.
		/// </summary>
		public static void SelectRow(DataGridView dataGridView, string fieldName, Guid? id)
		{
			if (dataGridView == null || !id.HasValue)
			{
				return;
			}

			foreach (DataGridViewRow row in dataGridView.Rows)
			{
				if (row.DataBoundItem != null)
				{
					var dataRowView = row.DataBoundItem as DataRowView;

					if (dataRowView != null)
					{
						var temp = dataRowView[fieldName].ToGuid();

						if (temp == id.Value)
						{
							SelectRow(row);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// A true value makes the column editable with the window background colour; false makes it
		/// read-only and paints both cells and selection silver.
		/// </summary>
		public static void SetReadOnlyColumn(bool value, DataGridViewColumn column)
		{
			if (value)
			{
				column.ReadOnly = false;
				column.DefaultCellStyle.BackColor = SystemColors.Window;
				column.DefaultCellStyle.SelectionBackColor = column.DataGridView.DefaultCellStyle.SelectionBackColor;
			}
			else
			{
				column.ReadOnly = true;
				column.DefaultCellStyle.BackColor = Color.Silver;
				column.DefaultCellStyle.SelectionBackColor = Color.Silver;
			}
		}

		/// <summary>
		/// Only Descending sorts descending; Ascending and None both sort ascending. Nothing
		/// happens for a null column or an empty grid.
		/// </summary>
		public static void Sort(DataGridView dataGridView, DataGridViewColumn sortColumn, SortOrder sortOrder)
		{
			if (dataGridView == null || sortColumn == null || dataGridView.Rows.Count == 0)
			{
				return;
			}

			ListSortDirection direction = ListSortDirection.Ascending;

			if (sortOrder == SortOrder.Descending)
			{
				direction = ListSortDirection.Descending;
			}

			dataGridView.Sort(sortColumn, direction);
		}

		/// <summary>
		/// Uses the same mapping as Sort: Descending stays descending, and every other value,
		/// including None, becomes Ascending.
		/// </summary>
		public static ListSortDirection ToListSortDirection(SortOrder sortOrder)
		{
			switch (sortOrder)
			{
				case SortOrder.Descending:
					return ListSortDirection.Descending;
				default:
					return ListSortDirection.Ascending;
			}
		}
	}
}
