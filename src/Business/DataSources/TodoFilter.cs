namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;

    using Daldevel.RemoteDesktopManager.Business.DataObjects;

    public class TodoFilter
    {
        #region properties

        public bool? Active
        {
            get; set;
        }

        public Guid? ConnectionID
        {
            get; set;
        }

        public DateTime? CreationEndDateTime
        {
            get; set;
        }

        public DateTime? CreationStartDateTime
        {
            get; set;
        }

        public DateTime? DueEndDateTime
        {
            get; set;
        }

        public DateTime? DueStartDateTime
        {
            get; set;
        }

        /// <summary>
        /// True when no criterion is set. DueEndDateTime and CreationEndDateTime are not checked,
        /// so a filter with only an end date counts as empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if ( TodoID == null &&
                     ConnectionID == null &&
                     (UserInfoID == null || UserInfoID.Length == 0) &&
                     (Status == null || Status.Length == 0) &&
                     DueStartDateTime == null && CreationStartDateTime == null &&
                     Active == null)
                {
                    return true;
                }

                return false;
            }
        }

        public TodoStatus[] Status
        {
            get; set;
        }

        public Guid? TodoID
        {
            get; set;
        }

        public Guid[] UserInfoID
        {
            get; set;
        }

        #endregion properties
    }
}
