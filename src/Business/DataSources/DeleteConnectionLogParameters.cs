/*
 * Carries the cutoff date used by the log backup and delete operations.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class DeleteConnectionLogParameters
    {
        private DateTime date;

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
    }
}
