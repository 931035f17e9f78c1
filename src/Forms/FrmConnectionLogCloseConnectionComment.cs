using System;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Comment asked (or shown) when a session closes: the opening comment dialog, with the
    /// session's start and end times beside the entry name.
    /// </summary>
    public class FrmConnectionLogCloseConnectionComment : FrmConnectionLogOpenConnectionComment
    {
        public void LoadDataInControls(string connectionName, DateTime? startDateTime, DateTime? endDateTime)
        {
            ConnectionName = startDateTime.HasValue
                ? string.Format("{0} ({1:g} - {2:g})", connectionName, startDateTime.Value, endDateTime ?? DateTime.Now)
                : connectionName;
        }
    }
}
