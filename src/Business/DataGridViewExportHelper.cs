/*
 * Adds CSV, HTML and XML export commands to a grid's context menu and writes the grid's data to a
 * file the user picks. A click first checks RegistrationManager.ValidateEnterprise and then finds
 * the DataGridView the menu was opened over. It builds an ExportData snapshot of the grid's
 * visible bound columns, either from the bound DataView's table or, failing that, by reflection
 * over the bound IList. That snapshot becomes a one-table DataSet, which the CSV and HTML writers
 * read through a DataView and the XML writer saves with WriteXml. The chosen path, or null, goes
 * to BusinessHelper.StartProcess.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Collections.Generic;
using Daldevel.Utils;
using System.Web;

using System.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Gives internal utility functions for the export of DataGridViews.
	/// </summary>
	public class DataGridViewExportHelper
	{
		/// <summary>
		/// Adds menu items to the context menu and makes relevant click events associations.
		/// </summary>
		/// <param name="contextMenuStrip">The context menu.</param>
		public static void AddDataGridViewExportMenus(ContextMenuStrip contextMenuStrip)
		{
			// A null menu is ignored. Each call adds a fresh set of three items, so calling it
			// twice on one menu shows the commands twice.
			if (contextMenuStrip == null) return;

			var mnuExportToCsv = new ToolStripMenuItem
			{
				Name = "mnuExportToCsv",
				Text = UIResources.mnuExportToCsv,
				Image = Resources.RibbonExportSmall
			};
			mnuExportToCsv.Click += MnuExportToCsvOnClick;

			var mnuExportToHtml = new ToolStripMenuItem
			{
				Name = "mnuExportToHtml",
				Text = UIResources.mnuExportToHtml,
				Image = Resources.RibbonExportSmall
			};
			mnuExportToHtml.Click += MnuExportToHtmlOnClick;

			var mnuExportToXml = new ToolStripMenuItem
			{
				Name = "mnuExportToXml",
				Text = UIResources.mnuExportToXml,
				Image = Resources.RibbonExportSmall
			};
			mnuExportToXml.Click += MnuExportToXmlOnClick;
			// The separator is added only when the menu already has items, so an otherwise empty
			// menu does not start with a line.
			if (contextMenuStrip.Items.Count > 0)
			{
				contextMenuStrip.Items.Add(new ToolStripSeparator());
			}
			contextMenuStrip.Items.Add(mnuExportToCsv);
			contextMenuStrip.Items.Add(mnuExportToHtml);
			contextMenuStrip.Items.Add(mnuExportToXml);
		}

		/// <summary>
		/// Column-wise snapshot of grid data: ColumnNames, ColumnMappings and ColumnTypes are
		/// parallel arrays, and each row's Values holds one entry per column in the same order.
		/// </summary>
		public class ExportData
		{
			public string[] ColumnNames { get; set; }

			/// <summary>
			/// Name of the table column or bound property a value was read from, which can differ
			/// from the displayed column when an Export extended property redirects it.
			/// </summary>
			public string[] ColumnMappings { get; set; }

			public Type[] ColumnTypes { get; set; }

			public ExportDataRow[] Rows { get; set; }
		}

		public class ExportDataRow
		{
			public object[] Values { get; set; }
		}

		#region Export to CSV
		public static string SaveToCsv(DataGridView dataGridView)
		{
			// Going through ExportData means only visible, non-zero-width bound columns are
			// written, headed by their grid header text.
			return SaveToCsv(GetDataViewFromExportData(dataGridView));
		}
		public static string SaveToCsv(DataView dataView)
		{
			if (dataView == null)
			{
				return null;
			}

			const string sFilter = @"(*.csv)|*.csv|(*.*)|*.*";
			// A null path skips writing and is returned as is; an IOException while creating the
			// file also returns null.
			string outputFile = GuiHelper.OpenFile(sFilter, null, false);
			if (outputFile != null)
			{
				StreamWriter sw;
				try
				{
					sw = File.CreateText(outputFile);
				}
				catch (IOException)
				{
					return null;
				}

				//Header
				string csvLine = string.Empty;
				foreach (DataColumn dc in dataView.Table.Columns)
				{
					// Only the first header is checked: when it starts with "ID" it is written
					// lowercased, so ID, Name becomes id, Name, and later columns keep their case.
					if (csvLine == string.Empty && dc.ColumnName.StartsWith("ID"))
					{
						csvLine = csvLine + dc.ColumnName.ToLower() + ", ";
					}
					else
					{
						csvLine = csvLine + dc.ColumnName + ", ";
					}
				}
				// Fields are joined with a comma and a space, and the separator left after the
				// last field is trimmed off.
				sw.WriteLine(csvLine.TrimEnd(',', ' '));
              
				//Each row
				foreach (DataRowView dataRowView in dataView)
				{
					csvLine = string.Empty;
					for (int i = 0; i < dataRowView.Row.Table.Columns.Count; i++)
					{
						// Values are written as their string form without quoting, one per table
						// column, in the view's row order.
						csvLine = csvLine + dataRowView[i] + ", ";
					}
					// Add each line
					sw.WriteLine(csvLine.TrimEnd(',', ' '));
				}
              
				sw.Close();
			}

			return outputFile;
		}
		#endregion

		#region Export to HTML
		public static string SaveToHtml(DataGridView dataGridView)
		{
			return SaveToHtml(GetDataViewFromExportData(dataGridView));
		}
		public static string SaveToHtml(DataView dataView)
		{
			if (dataView == null)
			{
				return null;
			}

			const string sFilter = @"(*.html)|*.html|(*.*)|*.*";
			string outputFile = GuiHelper.OpenFile(sFilter, null, false);
			if (outputFile != null)
			{
				StreamWriter streamWriter = File.CreateText(outputFile);

				// Read once so every data row writes as many cells as the header row.
				int columnCount = dataView.Table.Columns.Count;

				// Standard HTML 4.0 header
				streamWriter.WriteLine(@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">");
				streamWriter.WriteLine(@"<HTML>");
				streamWriter.WriteLine(@"<HEAD>");
				streamWriter.WriteLine(@"    <TITLE>{0}</TITLE>", Path.GetFileName(outputFile));
				streamWriter.WriteLine(@"<META http-equiv=Content-Type content=""text/html; charset=utf-8"">");
				streamWriter.WriteLine(@"");
				streamWriter.WriteLine(@"<STYLE TYPE=""text/css"">");
				streamWriter.WriteLine(@"  body { color: black; background: white; }");
				streamWriter.WriteLine(@"  table { empty-cells:show; }");
				streamWriter.WriteLine(@"</STYLE>");
				streamWriter.WriteLine(@"</HEAD>");
				streamWriter.WriteLine(@"<BODY>");
				streamWriter.WriteLine(@"<TABLE class=nb cellSpacing=0 cellPadding=2 width=""100%"" border=1>");
				streamWriter.WriteLine(@"  <TBODY>");

				// Header with background #87cefa (Light Sky Blue)
				streamWriter.WriteLine(@"  <TR bgColor=#87cefa>");
				foreach (DataColumn col in dataView.Table.Columns)
				{
					streamWriter.Write(@"    <TD class=nbc>");
					// Unlike the CSV header, every column name starting with "ID" is lowercased
					// here, not just the first.
					if (col.ColumnName.StartsWith("ID"))
					{
						streamWriter.Write(HttpUtility.HtmlEncode(col.ColumnName.ToLower()));
					}
					else
					{
						streamWriter.Write(HttpUtility.HtmlEncode(col.ColumnName));
					}
					streamWriter.WriteLine(@"</TD>");
				}
				streamWriter.WriteLine(@"  </TR>");

				foreach (DataRowView dataRowView in dataView)
				{
					streamWriter.Write(@"  <TR>");

					for (int i = 0; i < columnCount; i++)
					{
						streamWriter.Write(@"    <TD class=nbc>");
						// Cell text is HTML-encoded; a DBNull or empty value gives an empty string
						// and is replaced by a non-breaking space entity so the cell is not empty.
						string value = HttpUtility.HtmlEncode(dataRowView[i].ToString());
						if (string.IsNullOrEmpty(value))
						{
							value = @"&nbsp";
						}
						streamWriter.Write(value);
						streamWriter.WriteLine(@"</TD>");
					}
					streamWriter.WriteLine(@"  </TR>");
				}
				streamWriter.WriteLine("</TABLE>");
				streamWriter.WriteLine("</BODY>");
				streamWriter.WriteLine("</HTML>");
				streamWriter.Close();
			}
			return outputFile;
		}
		#endregion

		#region Export Xml
		public static string SaveToXml(DataGridView dataGridView)
		{
			// Goes through ExportData and the private SaveToXml(ExportData), sharing the column
			// filtering of the other exports instead of using the DataView overload below.
			var exportData = GetExportDataFromSender(dataGridView);

			return SaveToXml(exportData);
		}

		public static string SaveToXml(DataView dataView)
		{
			if (dataView == null)
			{
				return null;
			}

			var ds = new System.Data.DataSet();
			ds.DataSetName = "Data Export";

			// Clone copies only the schema; rows are merged in from the view so only rows passing
			// the view's filter, in its order, reach the file.
			DataTable tableClone = dataView.Table.Clone();
			ds.Tables.Add(tableClone);

            var enumerableRowView = new List<DataRow>();
			foreach (DataRowView rowView in dataView)
			{
				enumerableRowView.Add(rowView.Row);
			}

			ds.Merge(enumerableRowView.ToArray(), false, MissingSchemaAction.Add);

			const string sFilter = @"(*.xml)|*.xml|(*.*)|*.*";
			// Uses the save dialog helper; a null path skips writing and is returned.
			string outputFile = GuiHelper.SaveFile(sFilter);
			if (outputFile != null)
			{
				ds.WriteXml(outputFile);
			}
			return outputFile;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Builds one table whose columns are named by the header texts and typed by ColumnTypes;
		/// the mapping name given to the constructor is replaced by ColumnName. Header texts must
		/// differ, since column names in a DataTable are unique.
		/// </summary>
		private static DataSet ConvertExportDataToDataSet(ExportData exportData)
		{
			if (exportData == null)
			{
				return null;
			}

			var dataSet = new DataSet {DataSetName = "Data Export"};

			var dataTable = new DataTable();
			dataSet.Tables.Add(dataTable);

			for (int i = 0; i < exportData.ColumnNames.Length; i++)
			{
				var dataColumn = new DataColumn(exportData.ColumnMappings[i], exportData.ColumnTypes[i]) {ColumnName = exportData.ColumnNames[i]};

				dataTable.Columns.Add(dataColumn);
			}

			foreach (var row in exportData.Rows)
			{
				var dataRow = dataTable.NewRow();
				for (int i = 0; i < exportData.ColumnNames.Length; i++)
				{
					object val = row.Values[i];

					// Image values are left out, so such cells keep the column default, which is
					// DBNull when no default is set.
					if (!(val is Image))
					{
						dataRow[i] = val;
					}
				}
				dataTable.Rows.Add(dataRow);
			}
			// AcceptChanges marks every added row as unchanged before the set is used.
			dataSet.AcceptChanges();

			return dataSet;
		}

		private static System.Collections.IList GetBindingIListFromSender(object sender)
		{
			var dataGridView = GetDataGridFromSender(sender);

			if (dataGridView != null)
			{
				return DataGridViewHelper.GetCurrentIList(dataGridView);
			}

			return null;
		}

		/// <summary>
		/// Accepts the grid itself or a ToolStripItem whose Tag holds a grid; anything else yields
		/// null.
		/// </summary>
		private static DataGridView GetDataGridFromSender(object sender)
		{
			if (sender is DataGridView)
			{
				return (sender as DataGridView);
			}

			if (sender is ToolStripItem)
			{
				ToolStripItem tsi = (sender as ToolStripItem);

				if (tsi.Tag is DataGridView)
				{
					return (tsi.Tag as DataGridView);
				}

				return null;
			}

			return null;
		}

		/// <summary>
		/// Walks from the clicked menu item to its ContextMenuStrip and then to SourceControl, the
		/// control the menu was opened over; a null at any step ends the export.
		/// </summary>
		private static DataGridView GetDataGridViewFromToolStripMenuSender(object sender)
		{
			var mnuItem = sender as ToolStripMenuItem;

			if (mnuItem == null)
			{
				return null;
			}

			var contextMenu = mnuItem.GetCurrentParent() as ContextMenuStrip;

			if (contextMenu == null)
			{
				return null;
			}

			return contextMenu.SourceControl as DataGridView;
		}

		private static DataView GetDataViewFromExportData(object sender)
		{
			var exportData = GetExportDataFromSender(sender);
			var dataSet = ConvertExportDataToDataSet(exportData);
			// Returns null when no export data could be built, otherwise a view over the single
			// converted table.
			return dataSet != null && dataSet.Tables.Count == 1 ? new DataView(dataSet.Tables[0]) : null;
		}

		private static DataView GetDataViewFromSender(object sender)
		{
			DataGridView dataGridView = GetDataGridFromSender(sender);
			if (dataGridView != null)
			{
				return DataGridViewHelper.GetCurrentDataView(dataGridView);
			}

			return null;
		}

		private static ExportData GetExportDataFromSender(object sender)
		{
			var dataGridView = GetDataGridFromSender(sender);
			var dataView = GetDataViewFromSender(sender);
			// Uses the DataView path when both a grid and a DataView are found, otherwise falls
			// back to reading the bound IList.
			if (dataGridView == null || dataView == null)
			{
				return GetExportDataFromSenderAsIList(sender);
			}

			var columnNames = new List<string>();
			var columnMappings = new List<string>();
			var columnTypes = new List<Type>();

			var data = new ExportData();

			foreach (DataGridViewColumn column in dataGridView.Columns)
			{
				// A column is exported only when it is visible, wider than zero and its
				// DataPropertyName names a column of the view's table.
				if (column.Width > 0 && column.Visible)
				{
					string propName = column.DataPropertyName;
					if (dataView.Table.Columns.Contains(propName))
					{
						columnNames.Add(column.HeaderText);
						DataColumn dataViewColumn = dataView.Table.Columns[propName];
						Type propType = dataViewColumn.DataType;
						// An "Export" extended property on the table column redirects to another
						// column of the same table: the grid header text stays, but values and
						// type come from the named column.
						var propNameToExport = dataViewColumn.ExtendedProperties["Export"] as string;
						if (!string.IsNullOrEmpty(propNameToExport))
						{
							propName = propNameToExport;
							propType = dataView.Table.Columns[propName].DataType;
						}

						columnMappings.Add(propName);
						columnTypes.Add(propType);
					}
				}
			}

			data.ColumnNames = columnNames.ToArray();
			data.ColumnMappings = columnMappings.ToArray();
			data.ColumnTypes = columnTypes.ToArray();

			var rows = new List<ExportDataRow>();

			// Rows are read through the DataView indexer, so the view's current sort and filter
			// decide which rows appear and in what order.
			for (int i=0; i < dataView.Count; i++)
			{
				var exportDataRow = new ExportDataRow();
                rows.Add(exportDataRow);
				
				exportDataRow.Values = new object[columnMappings.Count];
				for (var j = 0; j < columnMappings.Count; j++)
				{
					exportDataRow.Values[j] = dataView[i][columnMappings[j]];
				}
			}

			data.Rows = rows.ToArray();

			return data;
		}

		private static ExportData GetExportDataFromSenderAsIList(object sender)
		{
			var dataGridView = GetDataGridFromSender(sender);
			var data = GetBindingIListFromSender(sender);

			if (dataGridView == null || data == null)
			{
				return null;
			}

			var columnNames = new List<string>();
			var columnMappings = new List<string>();
			var columnTypes = new List<Type>();
			var isRefType = new List<bool>();

			var res = new ExportData();
			// Property metadata is taken from the first item, so every item is expected to expose
			// the same properties; with an empty list firstObject is null.
			object firstObject = data.Count > 0 ? data[0] : null;

			foreach (DataGridViewColumn column in dataGridView.Columns)
			{
				if (column.Width > 0 && column.Visible && !string.IsNullOrEmpty(column.DataPropertyName))
				{
					var pi = ReflectionUtils.GetPropertyPropertyInfo(firstObject, column.DataPropertyName);
					if (pi != null)
					{
						columnNames.Add(column.HeaderText);
						columnMappings.Add(column.DataPropertyName);
						// isRefType is true where the property is a Nullable<T>; the column type
						// stores T because DataColumn does not accept Nullable<T> types.
						isRefType.Add((Nullable.GetUnderlyingType(pi.PropertyType) != null));
						columnTypes.Add(Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType);
					}
				}
			}

			res.ColumnNames = columnNames.ToArray();
			res.ColumnMappings = columnMappings.ToArray();
			res.ColumnTypes = columnTypes.ToArray();
			
			var rows = new List<ExportDataRow>();

			for (int i = 0; i < data.Count; i++)
			{
				var exportDataRow = new ExportDataRow();
                rows.Add(exportDataRow);
				
				exportDataRow.Values = new object[columnMappings.Count];

				// firstObject is reused here to hold the current item.
				firstObject = data[i];

				for (var j = 0; j < columnMappings.Count; j++)
				{
					// A null from a Nullable<T> property is stored as DBNull.Value, the form a
					// DataRow uses for a missing value.
					if (isRefType[j])
					{
						var valPi = ReflectionUtils.GetPropertyValue(firstObject, columnMappings[j]);
						if (valPi == null)
						{
							exportDataRow.Values[j] = DBNull.Value;
						}
						else
						{
							exportDataRow.Values[j] = valPi;
						}
					}
					else
					{
						exportDataRow.Values[j] = ReflectionUtils.GetPropertyValue(firstObject, columnMappings[j]);
					}
				}
			}

			res.Rows = rows.ToArray();

			return res;
		}

		private static void MnuExportToCsvOnClick(object sender, EventArgs eventArgs)
		{
			// Each export handler stops here unless ValidateEnterprise succeeds.
			if (!RegistrationManager.ValidateEnterprise())
			{
				return;
			}

			var dataGridView = GetDataGridViewFromToolStripMenuSender(sender);
			if (dataGridView == null) return;

			// The path passed on may be null when no file was chosen or the file could not be
			// created.
			BusinessHelper.StartProcess(SaveToCsv(dataGridView));
		}

		private static void MnuExportToHtmlOnClick(object sender, EventArgs eventArgs)
		{
			if (!RegistrationManager.ValidateEnterprise())
			{
				return;
			}

			var dataGridView = GetDataGridViewFromToolStripMenuSender(sender);
			if (dataGridView == null) return;

			BusinessHelper.StartProcess(SaveToHtml(dataGridView));
		}

		private static void MnuExportToXmlOnClick(object sender, EventArgs eventArgs)
		{
			if (!RegistrationManager.ValidateEnterprise())
			{
				return;
			}

			var dataGridView = GetDataGridViewFromToolStripMenuSender(sender);
			if (dataGridView == null) return;

			BusinessHelper.StartProcess(SaveToXml(dataGridView));
		}

		private static string SaveToXml(ExportData exportData)
		{
			// The save dialog is shown even when no DataSet could be built; null is returned
			// unless both a path and a DataSet exist. WriteXml(string) writes the data without its
			// schema.
			DataSet dataSet = ConvertExportDataToDataSet(exportData);
			const string sFilter = @"(*.xml)|*.xml|(*.*)|*.*";
			string outputFile = GuiHelper.SaveFile(sFilter);
			if (outputFile != null && dataSet != null)
			{
				dataSet.WriteXml(outputFile);
				return outputFile;
			}
			return null;
		}
		#endregion
	}
}
