/*
 * Adds CSV, HTML, XML and XLS export items to a context menu and exports the DevExpress grid that
 * opened the menu. Each click checks the enterprise registration, finds the grid through the
 * menu's SourceControl, asks for a file name, writes the file and passes the resulting path, or
 * null, to BusinessHelper.StartProcess. CSV, HTML and XLS use the grid's own export methods. XML
 * first copies the visible grid columns and rows into a DataSet and then writes that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class GridControlExportHelper
    {
        /// <summary>
        /// The handlers are static and find their grid from the menu at click time, so the items
        /// work for whichever GridControl the menu is shown on.
        /// </summary>
        public static void AddDataGridViewExportMenus(ContextMenuStrip contextMenuStrip)
        {
            if (contextMenuStrip == null)
            {
                return;
            }

            ToolStripMenuItem mnuExportToCsv = new ToolStripMenuItem();
            mnuExportToCsv.Name = "mnuExportToCsv";
            mnuExportToCsv.Text = Properties.UIResources.mnuExportToCsv;
            mnuExportToCsv.Image = Properties.Resources.RibbonExportSmall;
            mnuExportToCsv.Click += MnuExportToCsvOnClick;

            ToolStripMenuItem mnuExportToHtml = new ToolStripMenuItem();
            mnuExportToHtml.Name = "mnuExportToHtml";
            mnuExportToHtml.Text = Properties.UIResources.mnuExportToHtml;
            mnuExportToHtml.Image = Properties.Resources.RibbonExportSmall;
            mnuExportToHtml.Click += MnuExportToHtmlOnClick;

            ToolStripMenuItem mnuExportToXml = new ToolStripMenuItem();
            mnuExportToXml.Name = "mnuExportToXml";
            mnuExportToXml.Text = Properties.UIResources.mnuExportToXml;
            mnuExportToXml.Image = Properties.Resources.RibbonExportSmall;
            mnuExportToXml.Click += MnuExportToXmlOnClick;

            ToolStripMenuItem mnuExportToXlS = new ToolStripMenuItem();
            mnuExportToXlS.Name = "mnuExportToXlS";
            mnuExportToXlS.Text = Properties.UIResources.mnuExportToXls;
            mnuExportToXlS.Image = Properties.Resources.RibbonExportSmall;
            mnuExportToXlS.Click += MnuExportToXlsOnClick;

            // A separator is added only when the menu already has items, so an empty menu does not
            // begin with one.
            if (contextMenuStrip.Items.Count > 0)
            {
                contextMenuStrip.Items.Add(new ToolStripSeparator());
            }
            contextMenuStrip.Items.Add(mnuExportToCsv);
            contextMenuStrip.Items.Add(mnuExportToHtml);
            contextMenuStrip.Items.Add(mnuExportToXml);
            contextMenuStrip.Items.Add(mnuExportToXlS);
        }

        /// <summary>
        /// Returns the chosen path after a successful export. Returns null when the grid is null,
        /// no file name comes back or the write throws an IOException; other exceptions propagate.
        /// </summary>
        public static string SaveToCsv(GridControl gridControl)
        {
            if (gridControl == null)
                return null;
            string fileName = GuiHelper.OpenFile("(*.csv)|*.csv|(*.*)|*.*", null, false);
            if (fileName != null)
            {
                try
                {
                    gridControl.ExportToCsv(fileName);
                }
                catch (IOException)
                {
                    // On IOException the path is dropped, so StartProcess receives null instead of
                    // the file name.
                    return null;
                }
            }
            return fileName;
        }

        public static string SaveToHtml(GridControl gridControl)
        {
            if (gridControl == null)
                return null;
            string fileName = GuiHelper.OpenFile("(*.html)|*.html|(*.*)|*.*", null, false);
            if (fileName != null)
            {
                try
                {
                    gridControl.ExportToHtml(fileName);
                }
                catch (IOException)
                {
                    return null;
                }
            }
            return fileName;
        }

        public static string SaveToXls(GridControl gridControl)
        {
            if (gridControl == null)
                return null;
            string fileName = GuiHelper.SaveFile("(*.xls)|*.xls|(*.*)|*.*", null, null);
            if (fileName != null)
            {
                try
                {
                    gridControl.ExportToXls(fileName);
                }
                catch (IOException)
                {
                    return null;
                }
            }
            return fileName;
        }

        /// <summary>
        /// Builds one DataTable from the main GridView, or returns null when the grid is null or
        /// its main view is not a GridView.
        /// </summary>
        private static DataSet ConvertGridControlToDataSet(GridControl gridControl)
        {
            if (gridControl == null)
                return null;
            GridView view = gridControl.MainView as GridView;
            if (view == null)
                return null;
            DataSet dataSet = new DataSet();
            dataSet.DataSetName = "Data Export";
            DataTable dataTable = new DataTable();
            dataSet.Tables.Add(dataTable);
            List<string> columnNames = new List<string>();
            foreach (GridColumn gridColumn in view.Columns)
            {
                // Only columns that are visible and have a positive width are exported. The
                // DataColumn takes the caption as its name, while columnNames keeps the FieldName
                // at the same index for reading cell values. For example, a visible column with
                // FieldName Host and caption Server becomes column Server, filled from field Host.
                if (gridColumn.Width > 0 && gridColumn.Visible)
                {
                    DataColumn dataColumn = new DataColumn(gridColumn.FieldName);
                    dataColumn.ColumnName = gridColumn.Caption;
                    dataTable.Columns.Add(dataColumn);
                    columnNames.Add(gridColumn.FieldName);
                }
            }
            for (int i = 0; i < view.RowCount; i++)
            {
                // GetRowHandle maps the visible index i to a row handle, so rows come out in the
                // view's current order.
                int rowHandle = view.GetRowHandle(i);
                DataRow dataRow = dataTable.NewRow();
                for (int j = 0; j < columnNames.Count; j++)
                {
                    object o = view.GetRowCellValue(rowHandle, columnNames[j]);
                    // Image cell values are not copied; such cells keep the new row's default
                    // value.
                    if (!(o is Image))
                        dataRow[j] = o;
                }
                dataTable.Rows.Add(dataRow);
            }
            // AcceptChanges marks every added row as unchanged before the set is written.
            dataSet.AcceptChanges();
            return dataSet;
        }

        /// <summary>
        /// Walks from the clicked item to its parent ContextMenuStrip and then to the control that
        /// opened it, returning null at any step that is not the expected type.
        /// </summary>
        private static GridControl GetGridControlFromToolStripMenuSender(object sender)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem == null)
                return null;
            
            ContextMenuStrip contextMenuStrip = toolStripMenuItem.GetCurrentParent() as ContextMenuStrip;
            if (contextMenuStrip == null)
                return null;

            GridControl gridControl = contextMenuStrip.SourceControl as GridControl;
            if (gridControl != null)
                return gridControl;
            return null;
        }

        /// <summary>
        /// Export is skipped unless RegistrationManager.ValidateEnterprise returns true, and the
        /// same check starts each of the four handlers.
        /// </summary>
        private static void MnuExportToCsvOnClick(object sender, EventArgs eventArgs)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;
            GridControl gridControl = GetGridControlFromToolStripMenuSender(sender);
            if (gridControl == null)
                return;
            // SaveToCsv returns null when nothing was written, and that value is passed to
            // StartProcess as is.
            BusinessHelper.StartProcess(SaveToCsv(gridControl));
        }

        private static void MnuExportToHtmlOnClick(object sender, EventArgs eventArgs)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;
            GridControl gridControl = GetGridControlFromToolStripMenuSender(sender);
            if (gridControl == null)
                return;
            BusinessHelper.StartProcess(SaveToHtml(gridControl));
        }

        private static void MnuExportToXlsOnClick(object sender, EventArgs eventArgs)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;
            GridControl gridControl = GetGridControlFromToolStripMenuSender(sender);
            if (gridControl == null)
                return;
            BusinessHelper.StartProcess(SaveToXls(gridControl));
        }

        private static void MnuExportToXmlOnClick(object sender, EventArgs eventArgs)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;
            GridControl gridControl = GetGridControlFromToolStripMenuSender(sender);
            if (gridControl == null)
                return;
            BusinessHelper.StartProcess(SaveToXml(gridControl));
        }

        /// <summary>
        /// Unlike the other formats, this builds the DataSet before asking for a path and writes it
        /// without catching IOException. It returns the path only when both the path and the
        /// DataSet are non-null.
        /// </summary>
        private static string SaveToXml(GridControl gridControl)
        {
            DataSet dataSet = ConvertGridControlToDataSet(gridControl);
            string fileName = GuiHelper.SaveFile("(*.xml)|*.xml|(*.*)|*.*", null, null);
            if (fileName != null && dataSet != null)
            {
                dataSet.WriteXml(fileName);
                return fileName;
            }
            return null;
        }
    }
}
