/*
 * Criteria for querying connection log entries: text fields, an optional connection ID, local and
 * UTC start and end dates, a filter name, and a ConnectionLogGridDateKind whose DefaultValue
 * attribute is OriginalTime. The constructor sets every string property to empty, which matches
 * their DefaultValue attributes. As a result no string starts out null, and tools that honor those
 * attributes see an untouched filter as holding default values.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;
    using System.ComponentModel;

    using Daldevel.RemoteDesktopManager.Managers;

    public class LogFilter
    {
        public LogFilter()
        {
            this.Comment = string.Empty;
            this.GroupName = string.Empty;
            this.LoggedUserName = string.Empty;
            this.MachineName = string.Empty;
            this.Message = string.Empty;
            this.Prompt = string.Empty;
            this.UserName = string.Empty;
            this.FilterName = string.Empty;
        }

        [DefaultValue("")]
        public string Comment { get; set; }

        public Guid? ConnectionID { get; set; }

        [DefaultValue(ConnectionLogGridDateKind.OriginalTime)]
        public ConnectionLogGridDateKind DateKind { get; set; }

        public DateTime? EndDate { get; set; }

        public DateTime? EndDateUTC { get; set; }

        [DefaultValue("")]
        public string FilterName { get; set; }

        [DefaultValue("")]
        public string GroupName { get; set; }

        [DefaultValue("")]
        public string LoggedUserName { get; set; }

        [DefaultValue("")]
        public string MachineName { get; set; }

        [DefaultValue("")]
        public string Message { get; set; }

        [DefaultValue("")]
        public string Prompt { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? StartDateUTC { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }
    }
}
