/*
 * Looks up a grid column by its Name, scanning the collection in order.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    using DevExpress.XtraGrid.Columns;

    public static class GridListHelper
    {
        #region Public Methods

        public static GridColumn FindColumn(GridColumnCollection columns, string name)
        {
            // Returns the first column whose Name matches exactly (a case-sensitive comparison),
            // or null when none does.
            foreach (GridColumn column in columns)
            {
                if (column.Name == name)
                    return column;
            }
            return null;
        }
        #endregion
    }
}
