namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A column with a width, used to compare the widths a list view column needs.
    /// </summary>
    public class ColumnWidth<TColumn, TWidth>
    {
        public ColumnWidth(TColumn column, TWidth width)
        {
            this.Column = column;
            this.Width = width;
        }

        public TColumn Column { get; private set; }

        public TWidth Width { get; private set; }
    }
}
