/*
 * Holds optional criteria made of a message and version text, a list of integer type codes and a
 * start/end date range. The constructor sets the strings to empty, the list to empty and the dates
 * to null, which matches the DefaultValue attributes on the two strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business.DataSources.Filters
{
	public class LocalLogFilter
	{
        public LocalLogFilter()
        {
            this.Message = string.Empty;
            this.Type = new List<int>();
            this.StartDate = null;
            this.EndDate = null;
            this.Version = string.Empty;
        }

        public DateTime? EndDate { get; set; }

        [DefaultValue("")]
        public string Message { get; set; }

        public DateTime? StartDate { get; set; }

        public List<int> Type { get; set; }

        [DefaultValue("")]
        public string Version { get; set; }

	}
}
