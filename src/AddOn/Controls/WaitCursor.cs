using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.AddOn.Controls
{
    /// <summary>
    /// Shows the wait cursor for the span of a using block and puts the previous cursor back when
    /// disposed.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor previousCursor;

        public WaitCursor()
        {
            this.previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = this.previousCursor;
        }
    }
}
