using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.Utils;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class TodoFilterOption
    {
        public TodoFilterOption()
        {
            // Matches the DefaultValue attribute below, so a new instance writes no DueDateFilter
            // element.
            this.DueDateFilter = DateFilter.Last7Days;
        }
        [DefaultValue(false)]
        public bool AutoRefreshChecked { get; set; }
        [DefaultValue(false)]
        public bool DueDateChecked { get; set; }
        [DefaultValue(DateFilter.Last7Days)]
        public DateFilter DueDateFilter { get; set; }
        public DateTime? DueEndDateTime { get; set; }
        public DateTime? DueStartDateTime { get; set; }
        public TodoStatus[] Status { get; set; }
        [DefaultValue(false)]
        public bool StatusChecked { get; set; }
        public Guid[] UserInfoID { get; set; }
        [DefaultValue(false)]
        public bool UserInfoIDChecked { get; set; }

        /// <summary>
        /// Custom dates are widened to whole days: the start moves to the start of its day and the
        /// end to the end of its day. If only one end is set, GetTodo applies no due-date
        /// condition, since it needs both. For a preset, BusinessHelper supplies both ends, and a
        /// null from it becomes DateTime.MinValue through GetValueOrDefault.
        /// </summary>
        public TodoFilter AsTodoFilter()
        {
            var filter = new TodoFilter();
            if(StatusChecked)
                filter.Status = Status;
            if(DueDateChecked)
            {
                if (DueDateFilter == DateFilter.Custom)
                {
                    if (DueStartDateTime != null)
                        filter.DueStartDateTime = DateUtils.GetStartOfDay(DueStartDateTime.Value);
                    if (DueEndDateTime != null)
                        filter.DueEndDateTime = DateUtils.GetEndOfDay(DueEndDateTime.Value);
                }
                else
                {
                    filter.DueStartDateTime = DateUtils.GetStartOfDay(BusinessHelper.GetStartDate(DueDateFilter).GetValueOrDefault());
                    filter.DueEndDateTime = DateUtils.GetEndOfDay(BusinessHelper.GetEndDate(DueDateFilter).GetValueOrDefault());
                }
            }
            if(UserInfoIDChecked)
                filter.UserInfoID = UserInfoID;
            return filter;
        }

        #region XML Serializer
        public bool ShouldSerializeDueEndDateTime()
        {
            return DueEndDateTime != null;
        }

        public bool ShouldSerializeDueStartDateTime()
        {
            return DueStartDateTime != null;
        }

        /// <summary>
        /// An empty array is treated like null and left out of the XML, as is the user ID array
        /// below.
        /// </summary>
        public bool ShouldSerializeStatus()
        {
            return Status != null && Status.Length > 0;
        }

        public bool ShouldSerializeUserInfoID()
        {
            return UserInfoID != null && UserInfoID.Length > 0;
        }
        #endregion
    }
}
