// Stand-in for the DevExpress library: the grid control and its view, built on the Windows Forms data grid view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>A grid whose main view lays out the columns and reads the rows of the data source.</summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        private BaseView mainView;

        public GridControl()
        {
            this.AutoGenerateColumns = false;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            // The grid is always read-only and rows can't be added or deleted, and the
            // OptionsBehavior values are only stored and never applied here. In DevExpress,
            // Editable defaults to true and lets users edit cells.
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MainView = new GridView();
        }

        public BaseView MainView
        {
            get { return this.mainView; }
            set
            {
                this.mainView = value;
                value?.Attach(this);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void ExportToCsv(string fileName)
        {
            var lines = new List<string> { string.Join(",", this.Exported().Select(c => Csv(c.HeaderText))) };
            foreach (DataGridViewRow row in this.Rows)
                lines.Add(string.Join(",", this.Exported().Select(c => Csv(Text(row, c)))));
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
        }

        public void ExportToHtml(string fileName)
        {
            var html = new StringBuilder("<html><body><table border=\"1\"><tr>");
            foreach (var column in this.Exported())
                html.Append("<th>").Append(WebUtility.HtmlEncode(column.HeaderText)).Append("</th>");
            html.Append("</tr>");
            foreach (DataGridViewRow row in this.Rows)
            {
                html.Append("<tr>");
                foreach (var column in this.Exported())
                    html.Append("<td>").Append(WebUtility.HtmlEncode(Text(row, column))).Append("</td>");
                html.Append("</tr>");
            }

            html.Append("</table></body></html>");
            File.WriteAllText(fileName, html.ToString(), Encoding.UTF8);
        }

        /// <summary>Writes an XML spreadsheet, which spreadsheet programs open as a workbook.</summary>
        public void ExportToXls(string fileName)
        {
            // DevExpress writes a binary Excel 97-2003 workbook from ExportToXls. This stub writes
            // the XML spreadsheet format instead and types every cell as a string.
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            Func<IEnumerable<string>, XElement> row = cells => new XElement(ss + "Row", cells.Select(c => new XElement(ss + "Cell", new XElement(ss + "Data", new XAttribute(ss + "Type", "String"), c))));
            var table = new XElement(ss + "Table", row(this.Exported().Select(c => c.HeaderText)));
            foreach (DataGridViewRow gridRow in this.Rows)
                table.Add(row(this.Exported().Select(c => Text(gridRow, c))));
            var workbook = new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss), new XElement(ss + "Worksheet", new XAttribute(ss + "Name", "Sheet1"), table));
            new XDocument(new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), workbook).Save(fileName);
        }

        private IEnumerable<DataGridViewColumn> Exported()
        {
            return this.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex);
        }

        private static string Text(DataGridViewRow row, DataGridViewColumn column)
        {
            return row.Cells[column.Index].FormattedValue?.ToString() ?? string.Empty;
        }

        private static string Csv(string value)
        {
            return value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.CellValue = cellValue;
            this.DisplayText = displayText;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }

    public abstract class BaseView : Component
    {
        public GridControl GridControl { get; private set; }

        internal virtual void Attach(GridControl grid)
        {
            this.GridControl = grid;
        }
    }

    /// <summary>Rows are addressed by handle, which here is the row index in the grid.</summary>
    public abstract class ColumnView : BaseView
    {
        protected ColumnView()
        {
            this.Columns = new GridColumnCollection(this);
        }

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public GridColumnCollection Columns { get; }

        public int RowCount => this.GridControl?.Rows.Count ?? 0;

        public int SelectedRowsCount => this.GridControl?.SelectedRows.Count ?? 0;

        public int FocusedRowHandle
        {
            // With no current row this stub returns -1. DevExpress returns
            // GridControl.InvalidRowHandle in that case and uses negative handles for group rows.
            get { return this.GridControl?.CurrentRow?.Index ?? -1; }
            set
            {
                if (this.GridControl != null && value >= 0 && value < this.RowCount)
                    this.GridControl.CurrentCell = this.GridControl.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            }
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            // Handles always equal data source indices here. In DevExpress they differ once rows
            // are sorted, filtered or grouped.
            return dataSourceIndex;
        }

        public object GetRow(int rowHandle)
        {
            if (this.GridControl == null || rowHandle < 0 || rowHandle >= this.RowCount)
                return null;
            return this.GridControl.Rows[rowHandle].DataBoundItem;
        }

        public object GetFocusedRow()
        {
            return this.GetRow(this.FocusedRowHandle);
        }

        public int[] GetSelectedRows()
        {
            if (this.GridControl == null)
                return new int[0];
            return this.GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var column = this.Columns.ColumnByFieldName(fieldName);
            if (column != null)
                return this.GetRowCellValue(rowHandle, column);
            var row = this.GetRow(rowHandle);
            return row == null ? null : TypeDescriptor.GetProperties(row)[fieldName]?.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (this.GridControl == null || rowHandle < 0 || rowHandle >= this.RowCount || column?.GridColumnView == null)
                return null;
            return this.GridControl.Rows[rowHandle].Cells[column.GridColumnView.Index].Value;
        }

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            foreach (var column in this.Columns)
                this.AddToGrid(column);
            grid.CellFormatting += (s, e) =>
            {
                var column = this.Columns.FirstOrDefault(c => c.GridColumnView != null && c.GridColumnView.Index == e.ColumnIndex);
                // Handled is never read here and the event runs during cell formatting, so only
                // DisplayText has an effect. In DevExpress, CustomDrawCell runs while the cell is
                // painted, and setting Handled skips the default drawing.
                if (this.CustomDrawCell == null || column == null || e.RowIndex < 0)
                    return;
                var args = new RowCellCustomDrawEventArgs(e.RowIndex, column, e.Value, e.Value?.ToString());
                this.CustomDrawCell(this, args);
                e.Value = args.DisplayText;
                e.FormattingApplied = true;
            };
        }

        internal void AddToGrid(GridColumn column)
        {
            if (this.GridControl == null || column.GridColumnView != null)
                return;
            column.GridColumnView = new DataGridViewTextBoxColumn { Name = column.Name, DataPropertyName = column.FieldName, HeaderText = column.Caption, Width = column.Width, Visible = column.Visible };
            this.GridControl.Columns.Add(column.GridColumnView);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsBehavior
    {
        public bool AllowIncrementalSearch { get; set; }
        public bool Editable { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class GridOptionsSelection
    {
        internal GridView View;

        public bool MultiSelect
        {
            get { return this.View.GridControl?.MultiSelect ?? this.multiSelect; }
            set
            {
                this.multiSelect = value;
                if (this.View.GridControl != null)
                    this.View.GridControl.MultiSelect = value;
            }
        }

        private bool multiSelect;

        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
    }

    public class GridView : ColumnView
    {
        public GridView()
        {
            this.OptionsSelection = new GridOptionsSelection { View = this };
        }

        public GridView(GridControl grid)
            : this()
        {
            grid.MainView = this;
        }

        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private string caption;
        /// <summary>
        /// Columns start visible in this stub, so AddField adds a shown column. In DevExpress a
        /// column made by AddField starts hidden, with VisibleIndex -1, until it is made visible.
        /// </summary>
        private bool visible = true;
        private int width = 75;
        private int visibleIndex = -1;

        public string Name { get; set; }
        public string FieldName { get; set; }
        public object Tag { get; set; }

        public string Caption
        {
            get { return this.caption; }
            set
            {
                this.caption = value;
                if (this.GridColumnView != null)
                    this.GridColumnView.HeaderText = value;
            }
        }

        public bool Visible
        {
            get { return this.visible; }
            set
            {
                this.visible = value;
                if (this.GridColumnView != null)
                    this.GridColumnView.Visible = value;
            }
        }

        public int Width
        {
            get { return this.GridColumnView?.Width ?? this.width; }
            set
            {
                this.width = value;
                if (this.GridColumnView != null)
                    this.GridColumnView.Width = value;
            }
        }

        public int VisibleIndex
        {
            get { return this.visible ? (this.GridColumnView?.DisplayIndex ?? this.visibleIndex) : -1; }
            set
            {
                this.visibleIndex = value;
                // Setting a non-negative index here does not show a hidden column. In DevExpress
                // it makes the column visible at that position.
                if (value < 0)
                {
                    this.Visible = false;
                    return;
                }

                if (this.GridColumnView?.DataGridView != null)
                    this.GridColumnView.DisplayIndex = Math.Min(value, this.GridColumnView.DataGridView.Columns.Count - 1);
            }
        }

        internal DataGridViewColumn GridColumnView { get; set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public new void Add(GridColumn column)
        {
            base.Add(column);
            this.view.AddToGrid(column);
        }

        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName, Caption = fieldName };
            this.Add(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns)
                this.Add(column);
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        public GridColumn ColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }
    }
}
